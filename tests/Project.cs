/*
 * Builds a separate environment for each test: a kernel rooted in a new temporary directory named
 * by a GUID, three services registered by name, and a connectivity root node. Tests reach the
 * services through the public fields to seed values, and Dispose removes the directory again.
 */
using System;
using System.IO;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.ObjectTypes.FI;
using DRAVEVIO.PCM.PCMInterfaces;

namespace Tests
{
    // The host's side of a test: the stand-in kernel and services, an open project's root and
    // the TigerObject created on them, as the host creates it.
    internal class Project : IDisposable
    {
        public readonly PCMKernel Kernel = new PCMKernel(Path.Combine(Path.GetTempPath(), "TigerTests", Guid.NewGuid().ToString()));
        public readonly ParameterDataServer Pds = new ParameterDataServer();
        public readonly ConfigurationDataServer Cds = new ConfigurationDataServer();
        public readonly RelayCommunicationService Relays = new RelayCommunicationService();
        public readonly TigerObject Tiger;
        public readonly NavigatorStructureObject Root;

        public Project()
        {
            // The services are registered under these keys before TigerObject is constructed with
            // the kernel.
            Kernel.ServiceTools["ParameterDataServer"] = Pds;
            Kernel.ServiceTools["ConfigurationDataServer"] = Cds;
            Kernel.ServiceTools["CommunicationService"] = Relays;
            Tiger = new TigerObject(Kernel);
            Root = new NavigatorStructureObject(Kernel, DataStructureObjectType.NodeNso, null);
            // Nodes added under Root through Add make up the connectivity tree.
            Kernel.Navigator.Roots[DataStructureType.Connectivity] = Root;
        }

        public NavigatorStructureObject Add(NavigatorStructureObject parent, DataStructureObjectType type, IPCMObjectType_v3 objectType)
        {
            // The new node is appended to the parent's children, so repeated calls add siblings in
            // order.
            NavigatorStructureObject nso = new NavigatorStructureObject(Kernel, type, objectType);
            parent.Children.Add(nso);
            return nso;
        }

        public void Dispose()
        {
            Tiger.Dispose();
            // The directory may never have been created, so it is deleted only if it exists. Its
            // GUID name keeps one test from removing another test's files.
            if (Directory.Exists(Kernel.PCMDataLocation)) Directory.Delete(Kernel.PCMDataLocation, true);
        }
    }
}
