/*
 * Stores and lists level results through the inherited connection without catching exceptions.
 */
using Lansaria.Models;

namespace Lansaria.DataAccess.Repository
{
    public class LevelResultRepository : BaseRepository, ILevelResultRepository
    {
        public LevelResultRepository(SQLite.SQLiteAsyncConnection connection) : base(connection)
        {
        }

        public async Task<List<LevelResultEntity>> GetAll()
        {
            return await Connection.Table<LevelResultEntity>().ToListAsync();
        }

        /// <summary>
        /// True only when exactly one row was inserted; SQLite errors propagate to the caller.
        /// </summary>
        public async Task<bool> Add(LevelResultEntity levelResult)
        {
            return await Connection.InsertAsync(levelResult) == 1;
        }
    }
}
