// Stand-in for the Easyflow plug-in: the scripts name its namespace and use nothing of it.
namespace Easyflow
{
}
