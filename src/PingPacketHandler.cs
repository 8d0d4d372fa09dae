/*
 * Answers a server ping with a pong that carries a snapshot of running processes. GetProcesses
 * walks Process.GetProcesses. For each process it stores MD5 hashes, made by CryptoHelper, of the
 * lowercased process name, the main window title and the module file name without its extension.
 * The list is serialized as a Processes JSON object and sent as text inside ClientPacketPong. The
 * incoming data is never read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Quaver.Server.Client.Helpers;
using Quaver.Server.Common.Packets.Client;

namespace Quaver.Server.Client.Handlers
{
    internal static class PingPacketHandler
    {
        internal static void Handle(OnlineClient client, JObject data)
        {
            try
            {
                // GetProcesses completes before SendPacket runs, and JObject.ToString yields
                // indented JSON text, which becomes the pong's payload.
                client.SendPacket(new ClientPacketPong(GetProcesses().ToString()));
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private static JObject GetProcesses()
        {
            var processes = new List<ProcessInfo>();
            try
            {
                foreach (var process in Process.GetProcesses())
                {
                    string fileName;
                    try
                    {
                        // Reading MainModule can throw, for example when access is denied or the
                        // process has exited. The ?. operator gives null when MainModule is null.
                        fileName = process.MainModule?.FileName;
                    }
                    catch (Exception)
                    {
                        // On failure the literal "None" is hashed instead, so the process is still
                        // listed.
                        fileName = "None";
                    }

                    processes.Add(new ProcessInfo
                    {
                        Name = CryptoHelper.GetStringMd5(process.ProcessName?.ToLower()),
                        WindowTitle = CryptoHelper.GetStringMd5(process.MainWindowTitle?.ToLower()),
                        FileName = CryptoHelper.GetStringMd5(Path.GetFileNameWithoutExtension(fileName)?.ToLower())
                    });
                }
            }
            catch (Exception e)
            {
                // An exception while enumerating stops the loop, but the entries gathered so far
                // are still returned and sent.
                Console.WriteLine(e);
            }

            // Wrapping the list in an anonymous object makes the JSON shape {"Processes": [...]}.
            return JObject.FromObject(new
            {
                Processes = processes
            });
        }
    }
    /// <summary>
    /// ProcessInfo holds the three hash strings for one process, and JObject.FromObject serializes
    /// its public properties by name.
    /// </summary>
    public struct ProcessInfo
    {
        public string Name { get; set; }

        public string WindowTitle { get; set; }

        public string FileName { get; set; }
    }
}
