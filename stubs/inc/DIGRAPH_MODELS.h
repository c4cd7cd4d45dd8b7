// Stand-in for the DEVS engine's DIGRAPH_MODELS.h (the engine itself is not part of this
// program): the base of coupled models and of the generated MBASE, with AddCoupling,
// initialize() and restart(), and setMbase, by which MBASE registers itself. Built into
// system.dll from stubs/engine/system.cpp.
#ifndef __DIGRAPH_MODELS_H__
#define __DIGRAPH_MODELS_H__

#include <utility>
#include <vector>
#include "ATOMIC_MODELS.h"

class DIGRAPH_MODELS
{
public:
	DIGRAPH_MODELS();
	DIGRAPH_MODELS( string model_name );
	virtual ~DIGRAPH_MODELS();

	// The output of "from" becomes the input of "to"; both join the model.
	void AddCoupling( ATOMIC_MODELS* from, ATOMIC_MODELS* to );
	void initialize();
	void restart();

	virtual ATOMIC_MODELS* getAtomicModel( string model_name );

	string name;

protected:
	vector<ATOMIC_MODELS*> models;
	vector< pair<ATOMIC_MODELS*, ATOMIC_MODELS*> > couplings;
};

void setMbase( DIGRAPH_MODELS* mbase );

#endif
