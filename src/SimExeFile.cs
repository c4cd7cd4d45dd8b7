/*
 * Declares an empty class with only a parameterless constructor and no state.
 */
namespace DEVS_Main_Window
{
    class SimExeFile
    {
        public SimExeFile()
        {
        }
    }
}
