// Stand-in for the host program: an in-memory kernel with its project structure, as the host
// hands it to the object types it loads. The real host can't be had here.
using System;
using System.Collections.Generic;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM.Data
{
    public class PCMKernel : IPCMKernel
    {
        public PCMKernel(string dataLocation)
        {
            PCMDataLocation = dataLocation;
            ServiceTools = new Dictionary<string, object>();
            Navigator = new Navigator();
        }

        // The host's services by name, such as "ParameterDataServer".
        public Dictionary<string, object> ServiceTools { get; private set; }
        public string PCMDataLocation { get; private set; }
        public Navigator Navigator { get; private set; }

        public object GetServiceTool(string name)
        {
            return ServiceTools[name];
        }
    }

    public class Navigator
    {
        public Navigator()
        {
            Roots = new Dictionary<DataStructureType, IPCMNavigatorStructureObject>();
        }

        // The root NSO of each data structure of the open project.
        public Dictionary<DataStructureType, IPCMNavigatorStructureObject> Roots { get; private set; }

        public NavigatorStructure GetStructure(DataStructureType type)
        {
            return new NavigatorStructure(Roots[type]);
        }
    }

    public class NavigatorStructure
    {
        private readonly IPCMNavigatorStructureObject root;

        public NavigatorStructure(IPCMNavigatorStructureObject root)
        {
            this.root = root;
        }

        public IPCMNavigatorStructureObject GetRoot()
        {
            return root;
        }
    }

    // A node of the project structure: the project, a substation, a bay or an IED.
    public class NavigatorStructureObject : IPCMNavigatorStructureObject
    {
        public NavigatorStructureObject(IPCMKernel kernel, DataStructureObjectType type, IPCMObjectType_v3 objectType)
        {
            GuidValue = Guid.NewGuid().ToString();
            Dso = new DataStructureObject();
            Kernel = kernel;
            DataStructureObjectType = type;
            PCMObjectType = objectType;
            Children = new List<IPCMNavigatorStructureObject>();
        }

        public string GuidValue { get; private set; }
        public DataStructureObject Dso { get; private set; }
        public IPCMKernel Kernel { get; private set; }
        public IPCMObjectType_v3 PCMObjectType { get; private set; }
        public DataStructureObjectType DataStructureObjectType { get; private set; }
        public List<IPCMNavigatorStructureObject> Children { get; private set; }
    }

    // The stored object behind an NSO: its properties by name.
    public class DataStructureObject
    {
        public DataStructureObject()
        {
            Properties = new Dictionary<string, object>();
        }

        public Dictionary<string, object> Properties { get; private set; }

        public object GetPropertyValue(string name)
        {
            return Properties[name];
        }

        public bool HasProperty(string name)
        {
            return Properties.ContainsKey(name);
        }

        public void SetPropertyValue(string name, object value)
        {
            Properties[name] = value;
        }
    }

    // An object type that the host loaded from another plug-in.
    public class PCMObjectType : IPCMObjectType_v3
    {
        public PCMObjectType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
