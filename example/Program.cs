// Plays the host's part: sets up the stand-in kernel and services with a project holding
// IEDs, creates the TigerObject and runs each of its jobs once.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.ObjectTypes.FI;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Tools;

namespace Example
{
    /// <summary>
    /// Builds a small project in memory, fills in the values the object type reads, calls each of
    /// its jobs once and prints what comes back.
    /// </summary>
    internal class Program
    {
        private static void Main()
        {
            // Messages created as PCMToolMessage go through Trace.WriteLine, so this listener is
            // what makes them appear on the console.
            Trace.Listeners.Add(new ConsoleTraceListener());
            string here = AppDomain.CurrentDomain.BaseDirectory;
            // The kernel's PCMDataLocation is the PCMData folder under the program's base
            // directory.
            PCMKernel kernel = new PCMKernel(Path.Combine(here, "PCMData"));
            ParameterDataServer pds = new ParameterDataServer();
            ConfigurationDataServer cds = new ConfigurationDataServer();
            RelayCommunicationService relays = new RelayCommunicationService();
            // GetServiceTool looks these up with the dictionary indexer, so a name that is not
            // registered throws KeyNotFoundException; CommunicationHelper.BeginSession, for
            // example, asks for "CommunicationService".
            kernel.ServiceTools["ParameterDataServer"] = pds;
            kernel.ServiceTools["ConfigurationDataServer"] = cds;
            kernel.ServiceTools["CommunicationService"] = relays;

            // The object type is created before the project tree exists, and it holds only the
            // kernel at this point.
            TigerObject tiger = new TigerObject(kernel);

            // The project: IED1 right below the root, IED2 in a bay of a substation, and IED3,
            // of another object type, in the substation.
            NavigatorStructureObject root = Add(null, kernel, DataStructureObjectType.NodeNso, null, "Project");
            // Add appends each child to its parent's Children in call order, so root holds the
            // substation first and IED1 second, and the substation holds the bay and then IED3.
            NavigatorStructureObject substation = Add(root, kernel, DataStructureObjectType.NodeNso, null, "Substation");
            NavigatorStructureObject bay = Add(substation, kernel, DataStructureObjectType.NodeNso, null, "Bay");
            NavigatorStructureObject[] ieds =
            {
                Add(root, kernel, DataStructureObjectType.DeviceNso, tiger, "IED1"),
                Add(bay, kernel, DataStructureObjectType.DeviceNso, tiger, "IED2"),
                Add(substation, kernel, DataStructureObjectType.DeviceNso, new PCMObjectType("OtherObject"), "IED3")
            };
            // Navigator.GetStructure reads Roots[type] with the indexer, so a lookup of the
            // Connectivity structure would throw without this entry.
            kernel.Navigator.Roots[DataStructureType.Connectivity] = root;
            foreach (NavigatorStructureObject ied in ieds)
            {
                // All three IEDs start with the same ConPackRevision and CRWOngoing values, so the
                // printout after ProjectOpen shows which IEDs the object type changed.
                ied.Dso.SetPropertyValue("ConPackRevision", "0.9");
                ied.Dso.SetPropertyValue("CRWOngoing", true);
            }
            NavigatorStructureObject ied1 = ieds[0];
            // GetPropertyValue throws on a property that was never set, so Language and Standard
            // must be present for ConPackUtilities.GetLanguage and GetStandard.
            ied1.Dso.SetPropertyValue("OrderCode", "NBCBNAAAAAAAAAAAAB");
            ied1.Dso.SetPropertyValue("Language", "EN");
            ied1.Dso.SetPropertyValue("Standard", "IEC");
            // The setting names end in _SG_1 to _SG_6. For example, group 3 stores HiSet 1003,
            // LoSet 23, EndScn1 53, SpeScn2 33 and EndScn2 153.
            for (int group = 1; group <= 6; group++)
            {
                pds.EditedValues(ied1)["LD0.MPDIF1.HiSet.setVal_SG_" + group] = 1000 + group;
                pds.EditedValues(ied1)["LD0.MPDIF1.LoSet.setVal_SG_" + group] = 20 + group;
                pds.EditedValues(ied1)["LD0.MPDIF1.EndScn1.setMag.f_SG_" + group] = 50 + group;
                pds.EditedValues(ied1)["LD0.MPDIF1.SpeScn2.setMag.f_SG_" + group] = 30 + group;
                pds.EditedValues(ied1)["LD0.MPDIF1.EndScn2.setMag.f_SG_" + group] = 150 + group;
            }
            // OpCnt.stVal matches the two fault records added below.
            relays.OnlineValues(ied1)["LD0.FLTMSTA1.OpCnt.stVal"] = 2;
            relays.OnlineValues(ied1)["LD0.FLTMSTA1.SelRow.maxVal"] = 32;
            string[] currents = { "MxDifAClc", "MxRstAClc", "DifAmps", "RstAmps" };
            // Row 1 and row 2 get timestamps that differ only in the hour digit.
            for (int row = 1; row <= 2; row++)
            {
                Dictionary<string, object> record = new Dictionary<string, object>();
                record["LD0.FLTMSTA1.OpCnt.t"] = "14.12.2026 1" + row + ".3045.123";
                for (int i = 0; i < 12; i++)
                {
                    // currents[i % 4] picks the quantity, and "ABC"[i / 4] picks the phase. For
                    // example, i = 5 in row 1 gives the name LD0.FLTMSTA1.MxRstAClcB.mag.f with
                    // the value 0.5 + 0.5 = 1, written as "1". The invariant culture keeps the
                    // decimal point a dot on any machine.
                    record["LD0.FLTMSTA1." + currents[i % 4] + "ABC"[i / 4] + ".mag.f"] = (row * 0.5 + i / 10.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                // The list position gives the row number: writing 1 to
                // LD0.FLTMSTA1.SelRow.Oper.ctlVal copies this first record into IED1's online
                // values.
                relays.FaultRecords(ied1).Add(record);
            }

            Console.WriteLine("== Project open");
            tiger.ProjectOpen("localhost", "Example", root.GuidValue, HookPhase.Post);
            foreach (NavigatorStructureObject ied in ieds)
            {
                // Name was set by Add, so every IED can print it.
                Console.WriteLine("{0} ({1}): ConPackRevision {2}, CRWOngoing {3}", ied.Dso.GetPropertyValue("Name"), ied.PCMObjectType.Name, ied.Dso.GetPropertyValue("ConPackRevision"), ied.Dso.GetPropertyValue("CRWOngoing"));
            }
            // Resync raises CDSResyncControlsEvent only if a handler is subscribed, and only for
            // IED1.
            cds.Resync(ied1);
            Console.WriteLine("CDS resync raised for IED1");

            // The folder printed here is two levels above the base directory, the same place that
            // DocumentVerbTests uses.
            Console.WriteLine("== Documents of IED1 (under {0})", Path.GetFullPath(Path.Combine(here, "../../Documents")));
            foreach (PCMDocumentVerb verb in tiger.GetDocumentVerbs(ied1))
            {
                Console.WriteLine("{0}: {1}", verb.Description, verb.Path);
            }

            Console.WriteLine("== LD tool file of IED1");
            // The result is either null or the path of a file that is then read back in full.
            string ldFile = tiger.CreateLDToolFile(Path.Combine(here, "LDTemplate.xml"), ied1);
            if (ldFile == null)
            {
                Console.WriteLine("No LD file was made.");
            }
            else
            {
                Console.WriteLine(ldFile);
                Console.WriteLine(File.ReadAllText(ldFile));
            }

            Console.WriteLine("== Dispatchers");
            // None of these classes overrides ToString, so each line prints the full type name of
            // the returned object.
            Console.WriteLine(tiger.GetTransactionDispatcher(ied1));
            Console.WriteLine(tiger.GetIEDUMDispatcher());
            Console.WriteLine(tiger.GetIEDUMTypeDataBroker());
            tiger.Dispose();
        }

        /// <summary>
        /// Each call creates a node with a new Guid string. A null parent leaves the node
        /// unattached, which is how the root is made. In this tree,
        /// ConPackUtilities.GetChildNsos(root, DeviceNso) walks depth first and returns IED2, IED3,
        /// IED1.
        /// </summary>
        private static NavigatorStructureObject Add(NavigatorStructureObject parent, IPCMKernel kernel, DataStructureObjectType type, IPCMObjectType_v3 objectType, string name)
        {
            NavigatorStructureObject nso = new NavigatorStructureObject(kernel, type, objectType);
            nso.Dso.SetPropertyValue("Name", name);
            if (parent != null) parent.Children.Add(nso);
            return nso;
        }
    }
}
