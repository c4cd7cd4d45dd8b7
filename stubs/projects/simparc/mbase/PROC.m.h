#ifndef __PROC_M_H__
#define __PROC_M_H__

#include "ATOMIC_MODELS.h"

#define PROC_NAME "PROC"

// Processor: takes a job and sends it on as done at its next step.
class PROC : public ATOMIC_MODELS
{
public:
	PROC( string model_name );

	string OutputFunc();
	void InternalTransitionFunc();
	void ExternalTransitionFunc( const string& input );

private:
	string job;
};

#endif
