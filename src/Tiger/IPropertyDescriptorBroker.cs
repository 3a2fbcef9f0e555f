namespace DRAVEVIO.PCM.ObjectTypes.FI.Tiger
{
    /// <summary>
    /// Marks an object type that describes the properties of its objects to the host.
    /// </summary>
    public interface IPropertyDescriptorBroker
    {
    }
}
