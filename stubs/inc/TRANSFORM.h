// Stand-in for the DEVS engine's TRANSFORM.h (the engine itself is not part of this program):
// TRANSFORM( project_path, pes_name ) reads the PES file of the project's enbase, asks the
// registered MBASE for each model the file names and simulates those it gets. Built into
// system.dll from stubs/engine/system.cpp.
#ifndef __TRANSFORM_H__
#define __TRANSFORM_H__

#include "DIGRAPH_MODELS.h"

class TRANSFORM : public DIGRAPH_MODELS
{
public:
	TRANSFORM( string project_path, string pes_name );
};

#endif
