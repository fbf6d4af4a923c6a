/*
 * Declares one member that supplies the database file path.
 */
namespace Yellowbook.Services
{
    public interface IDatabaseConnection
    {
        string DbPath();
    }
}
