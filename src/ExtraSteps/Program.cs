/*
 * Parses key=value arguments and, when ExtraStepsState equals the install value, removes earlier
 * releases, returning 1 if any removal fails and 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnagitBA;

namespace ExtraSteps
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var argMap = new Dictionary<string, string>();
            args.ToList().ForEach(a =>
            {
                // An argument without exactly one '=' is skipped, e.g. "a=b=c" splits into three
                // parts. A repeated key makes Add throw.
                var keyVal = a.Split('=');
                if (keyVal.Length == 2)
                {
                    argMap.Add(keyVal[0], keyVal[1]);
                }
            });
            // uninstall any previous Snagit releases
            if (argMap.ContainsKey(Constants.ExtraStepsState) &&
                argMap[Constants.ExtraStepsState] == Constants.ExtraStepsInstallState &&
                !PreviousSnagitDetection.DetectAndUninstallPreviousVersions())
            {
                return 1;
            }
            return 0;
        }
    }
}
