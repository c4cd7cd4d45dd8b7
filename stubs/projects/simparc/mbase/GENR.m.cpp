#include "GENR.m.h"

GENR::GENR( string model_name ) : ATOMIC_MODELS( model_name ), count( 0 )
{
}

string GENR::OutputFunc()
{
	return "job" + to_string( count );
}

void GENR::InternalTransitionFunc()
{
	count++;
}
