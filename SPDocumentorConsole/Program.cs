/*
 * Prints a start message, has SPFarmDocumentor create a package from a fixed .docx file name, then
 * prints a completion message.
 */
using System;
using SPDocumentor.FarmServices;

namespace SPDocumentorConsole
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Generating documentation");
            SPFarmDocumentor documentor = new SPFarmDocumentor();
            documentor.CreatePackage("Farm documentation.docx");            
            // Runs only if CreatePackage returns normally; an exception from it ends the program
            // before this message.
            Console.WriteLine("Documentation generated");
        }

    }
}
