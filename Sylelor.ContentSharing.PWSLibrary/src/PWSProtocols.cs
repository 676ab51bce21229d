/*
 * Builds a static list of protocol command tokens, each ending in "?", when PWSCommandsList is
 * first read, and returns that cached list afterwards.
 */
using System.Collections;

namespace Sylelor.ContentSharing.PWSLibrary
{
    class PWSProtocols
    {
        static ArrayList commands;
        public static ArrayList PWSCommandsList
        {
            get
            {
                // The list is filled once; later reads return the same ArrayList instance, so any
                // change a caller makes to it persists.
                if (commands == null)
                {
                    commands = new ArrayList();
                    AddCommands();
                }
                return commands;
            }
        }

        static void AddCommands()
        {
            commands.Add("ZINGREPLY?");
            commands.Add("DIE?");
            commands.Add("ZAPRAC?");
            commands.Add("HC?");
            commands.Add("ZING?");
            commands.Add("RCSKA?");
        }
    }
}
