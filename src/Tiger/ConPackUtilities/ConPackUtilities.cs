using System.Collections.Generic;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.ConPackUtilities
{
    /// <summary>
    /// Helpers that the object type uses on the NSOs of the project structure.
    /// </summary>
    public class ConPackUtilities
    {
        /// <summary>
        /// Returns every NSO of the given type below root, at any depth.
        /// </summary>
        public static List<IPCMNavigatorStructureObject> GetChildNsos(IPCMNavigatorStructureObject root, DataStructureObjectType type)
        {
            List<IPCMNavigatorStructureObject> nsos = new List<IPCMNavigatorStructureObject>();
            foreach (IPCMNavigatorStructureObject child in root.Children)
            {
                if (child.DataStructureObjectType == type)
                    nsos.Add(child);
                nsos.AddRange(GetChildNsos(child, type));
            }
            return nsos;
        }

        /// <summary>
        /// Stores whether a CRW (online configuration) is ongoing for the device.
        /// </summary>
        public static void SetCRWOngoing(IPCMNavigatorStructureObject nso, bool ongoing)
        {
            nso.Dso.SetPropertyValue("CRWOngoing", ongoing);
        }

        /// <summary>
        /// The IED's documentation language, such as EN.
        /// </summary>
        public static string GetLanguage(IPCMNavigatorStructureObject nso)
        {
            return (string)nso.Dso.GetPropertyValue("Language");
        }

        /// <summary>
        /// The IED's standard, IEC or ANSI.
        /// </summary>
        public static string GetStandard(IPCMNavigatorStructureObject nso)
        {
            return (string)nso.Dso.GetPropertyValue("Standard");
        }
    }
}
