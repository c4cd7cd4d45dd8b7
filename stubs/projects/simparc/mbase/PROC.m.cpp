#include "PROC.m.h"

PROC::PROC( string model_name ) : ATOMIC_MODELS( model_name )
{
}

string PROC::OutputFunc()
{
	return job.empty() ? "" : job + " done";
}

void PROC::InternalTransitionFunc()
{
	job = "";
}

void PROC::ExternalTransitionFunc( const string& input )
{
	job = input;
}
