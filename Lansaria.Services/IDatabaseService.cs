/*
 * Exposes an asynchronous SQLite connection to callers that need database access.
 */
using SQLite;

namespace Lansaria.Services;

public interface IDatabaseService
{
    SQLiteAsyncConnection Connection { get; }
}
