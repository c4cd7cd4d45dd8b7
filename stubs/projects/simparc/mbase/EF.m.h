#ifndef __EF_M_H__
#define __EF_M_H__

#include "GENR.m.h"
#include "PROC.m.h"
#include "DIGRAPH_MODELS.h"

#define EF_NAME "EF"

// Coupled model: the jobs of GENR go to PROC.
class EF : public DIGRAPH_MODELS
{
public:
	EF( string model_name );
};

#endif
