#include "EF.m.h"

EF::EF( string model_name ) : DIGRAPH_MODELS( model_name )
{
	AddCoupling( new GENR( GENR_NAME ), new PROC( PROC_NAME ) );
}
