namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger.IEDUM
{
    /// <summary>
    /// Gives the update tool the type data of this Connectivity unit type.
    /// </summary>
    public class IEDUMTypeDataBroker : DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM.IIEDUMTypeDataBroker
    {
    }
}
