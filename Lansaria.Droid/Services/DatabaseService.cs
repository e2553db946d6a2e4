/*
 * Lazily opens one SQLite async connection to lansaria.sqlite in the app's private files directory
 * on the first read of Connection, then returns that same connection afterwards.
 */
using Android.App;
using Lansaria.Services;
using SQLite;

namespace Lansaria.Droid.Services
{
    public class DatabaseService : IDatabaseService
    {
        private SQLiteAsyncConnection? _connection;

        public SQLiteAsyncConnection Connection
        {
            get
            {
                if (_connection is not null)
                    return _connection;
                else
                {
                    // The true flag stores DateTime values as ticks.
                    _connection = new(Path.Combine(Application.Context.FilesDir!.AbsolutePath, "lansaria.sqlite"), true);
                    return _connection;
                }
            }
        }
    }
}
