#ifndef __GENR_M_H__
#define __GENR_M_H__

#include "ATOMIC_MODELS.h"

#define GENR_NAME "GENR"

// Generator: sends a numbered job at every step.
class GENR : public ATOMIC_MODELS
{
public:
	GENR( string model_name );

	string OutputFunc();
	void InternalTransitionFunc();

private:
	int count;
};

#endif
