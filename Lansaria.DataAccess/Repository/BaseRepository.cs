/*
 * Holds the shared SQLite async connection that each derived repository queries through.
 */
namespace Lansaria.DataAccess.Repository;

public class BaseRepository
{
    protected SQLite.SQLiteAsyncConnection Connection { get; set; }

    public BaseRepository(SQLite.SQLiteAsyncConnection connection)
    {
        Connection = connection;
    }
}
