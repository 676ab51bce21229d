/*
 * Declares an empty class marked RunInstaller(true), with no members.
 */
using System.ServiceProcess;
using System.ComponentModel;

namespace Sylelor.ContentSharing.Shell
{
    [RunInstaller(true)]
    public class Tools
    {
        public Tools(){

        }

        
    }

}
