namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// A class that writes its own members through a Serializer and reads them back through a
    /// Deserializer. ClassVersion is stored with the data; a reader refuses data of a newer version.
    /// </summary>
    public interface ISerialize
    {
        int ClassVersion { get; }

        void Serialize(Serializer serializer);

        void Deserialize(Deserializer deserializer, int classVersion);
    }
}
