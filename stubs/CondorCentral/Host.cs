// Stand-in for the scanning host's objects that the library only holds and hands on: its settings
// object (ICondorAll), its error-trap settings (TrapSet) and the document object of a sheet (DSO).
// They carry no members here; the library keeps references to them.
namespace Galtarix.CondorCentral
{
    public interface ICondorAll
    {
    }
}

namespace Galtarix.TrapSettings
{
    public interface TrapSet
    {
    }
}

namespace Galtarix
{
    public interface DSO
    {
    }
}
