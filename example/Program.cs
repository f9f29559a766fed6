// The library's usage example: point the settings store at a server, then call it as a program would.
// Usage: Example ADDRESS TENANT AUTH, ADDRESS as host:port (the stand-in in stubs/, for example).
using System;
using System.Threading;
using Elmenia.Registry;

namespace Elmenia.APIDLL.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            RegistryAccess.SetStringRegistryValue("Protocol", "http://", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);
            RegistryAccess.SetStringRegistryValue("Website", args[0], "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);

            ElmeniaAPIDLL api = new ElmeniaAPIDLL(args[1], args[2]);
            foreach (Extension extension in api.GetExtensionsInline())
            {
                Console.WriteLine("Extension " + extension.SipUsername + ": " + extension.CallerID + " (" + extension.PhoneStatus + ")");
            }
            foreach (Queue queue in api.GetQueuesInline())
            {
                Console.WriteLine("Queue " + queue.QueueName + ": " + queue.Description);
            }

            ManualResetEvent done = new ManualResetEvent(false);
            api.Complete += (sender, e, rtnXML, rtnObj, errorStatus, errorStr) =>
            {
                Console.WriteLine("GetCallingCreditAsync: " + errorStatus + " " + errorStr);
                Console.WriteLine(rtnXML == null ? "(no reply)" : rtnXML.OuterXml);
                done.Set();
            };
            api.GetCallingCreditAsync();
            done.WaitOne();
        }
    }
}
