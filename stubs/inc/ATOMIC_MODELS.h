// Stand-in for the DEVS engine's ATOMIC_MODELS.h (the engine itself is not part of this
// program): the base of atomic models, made with or without a model name, and LOAD_MODEL,
// which the model-test main that WriteSource writes calls. Built into system.dll from
// stubs/engine/system.cpp.
#ifndef __ATOMIC_MODELS_H__
#define __ATOMIC_MODELS_H__

#include <cstdlib>
#include <string>

using namespace std;

class ATOMIC_MODELS
{
public:
	ATOMIC_MODELS();
	ATOMIC_MODELS( string model_name );
	virtual ~ATOMIC_MODELS();

	// One step of the model: its output ("" for none), then its internal transition.
	virtual string OutputFunc();
	virtual void InternalTransitionFunc();
	virtual void ExternalTransitionFunc( const string& input );

	string name;
};

// Runs one atomic model alone for a few steps, logging each output.
void runAtomicModel( ATOMIC_MODELS* model );

#define LOAD_MODEL( CLASS, NAME ) runAtomicModel( new CLASS( NAME ) )

#endif
