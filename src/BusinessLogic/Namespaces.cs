// Namespaces that the first commit's files import and that hold no type yet.
namespace BusinessLogic.Security
{
}

namespace BusinessLogic.Maintenance
{
}

namespace Utility.Security
{
}

namespace BusinessLogic.Component.StationMachine
{
}

namespace DataAccess.Component.StationMachine
{
}
