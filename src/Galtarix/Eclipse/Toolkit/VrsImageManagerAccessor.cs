/*
 * Extends VrsImageManager with one ControllerAccessor, built in the constructor around the
 * instance itself and returned unchanged by the property _ for the object's lifetime.
 */
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.Toolkit
{
    public class VrsImageManagerAccessor : VrsImageManager
    {
        private ControllerAccessor<VrsImageManager, MyEnumType> m_ControllerAccessor;
        public VrsImageManagerAccessor(SettingsMode settingsMode)
            : base(settingsMode)
        {
            m_ControllerAccessor = new ControllerAccessor<VrsImageManager, MyEnumType>(this);
        }
        public ControllerAccessor<VrsImageManager, MyEnumType> _
        {
            get { return m_ControllerAccessor; }
        }
    }
}
