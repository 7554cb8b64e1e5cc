/*
 * Has no data: it reports class version 1, and its Serialize and Deserialize write and read
 * nothing.
 */
namespace Galtarix.Eclipse.Toolkit.Pages
{
    public class ImageFormat : ISerialize
    {
        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        { }

        public void Deserialize(Deserializer deserializer, int classVersion)
        { }

        #endregion
    }
}
