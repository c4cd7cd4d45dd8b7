// Stand-in for the DEVS engine's library, system.dll (the engine itself is not part of this
// program). The Makefile builds it into stubs/system/system.dll, an ar archive that g++ links
// whatever its name. A built executable says what it runs on standard output and writes the
// same lines to "<model>.txt" in its working directory, the log that Simulate keeps or deletes.
#include <cstdio>
#include <fstream>
#include <iostream>
#include <sstream>
#include <unistd.h>
#include "TRANSFORM.h"

static const int steps = 4;
static DIGRAPH_MODELS* registeredMbase = NULL;

static void logLine( const string& logName, const string& line )
{
	cout << line << endl;
	ofstream log( ( logName + ".txt" ).c_str(), ios::app );
	log << line << endl;
}

ATOMIC_MODELS::ATOMIC_MODELS() {}
ATOMIC_MODELS::ATOMIC_MODELS( string model_name ) : name( model_name ) {}
ATOMIC_MODELS::~ATOMIC_MODELS() {}
string ATOMIC_MODELS::OutputFunc() { return ""; }
void ATOMIC_MODELS::InternalTransitionFunc() {}
void ATOMIC_MODELS::ExternalTransitionFunc( const string& ) {}

void runAtomicModel( ATOMIC_MODELS* model )
{
	remove( ( model->name + ".txt" ).c_str() );
	logLine( model->name, "Atomic model test of " + model->name );
	for ( int t = 0; t < steps; t++ )
	{
		logLine( model->name, "t=" + to_string( t ) + " " + model->name + " output: " + model->OutputFunc() );
		model->InternalTransitionFunc();
	}
	delete model;
}

DIGRAPH_MODELS::DIGRAPH_MODELS() {}
DIGRAPH_MODELS::DIGRAPH_MODELS( string model_name ) : name( model_name ) {}
DIGRAPH_MODELS::~DIGRAPH_MODELS() {}

void DIGRAPH_MODELS::AddCoupling( ATOMIC_MODELS* from, ATOMIC_MODELS* to )
{
	couplings.push_back( make_pair( from, to ) );
	for ( ATOMIC_MODELS* m : { from, to } )
	{
		bool known = false;
		for ( size_t i = 0; i < models.size(); i++ )
			known = known || models[i] == m;
		if ( !known )
			models.push_back( m );
	}
}

void DIGRAPH_MODELS::initialize()
{
	remove( ( name + ".txt" ).c_str() );
	logLine( name, "Simulation of " + name + ": " + to_string( models.size() ) + " atomic models" );
}

void DIGRAPH_MODELS::restart()
{
	for ( int t = 0; t < steps; t++ )
	{
		for ( size_t i = 0; i < models.size(); i++ )
		{
			string out = models[i]->OutputFunc();
			if ( !out.empty() )
				logLine( name, "t=" + to_string( t ) + " " + models[i]->name + " output: " + out );
			for ( size_t c = 0; c < couplings.size(); c++ )
				if ( couplings[c].first == models[i] && !out.empty() )
					couplings[c].second->ExternalTransitionFunc( out );
			models[i]->InternalTransitionFunc();
		}
		usleep( 500000 );
	}
	logLine( name, "Simulation of " + name + " ended" );
}

ATOMIC_MODELS* DIGRAPH_MODELS::getAtomicModel( string )
{
	return NULL;
}

void setMbase( DIGRAPH_MODELS* mbase )
{
	registeredMbase = mbase;
}

TRANSFORM::TRANSFORM( string project_path, string pes_name ) : DIGRAPH_MODELS( pes_name )
{
	string path = project_path;
	for ( size_t i = 0; i < path.size(); i++ )
		if ( path[i] == '\\' )
			path[i] = '/';

	ifstream pes( ( path + "/enbase/" + pes_name + ".xml" ).c_str() );
	stringstream text;
	text << pes.rdbuf();
	string xml = text.str();

	for ( size_t at = xml.find( " name=\"" ); at != string::npos; at = xml.find( " name=\"", at + 1 ) )
	{
		size_t begin = at + 7;
		string modelName = xml.substr( begin, xml.find( '"', begin ) - begin );
		ATOMIC_MODELS* model = registeredMbase ? registeredMbase->getAtomicModel( modelName ) : NULL;
		if ( model != NULL )
			models.push_back( model );
	}

	initialize();
	restart();
}
