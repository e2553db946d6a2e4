/*
 * Bulk reads, writes and deletes of word rows through the inherited connection, without catching
 * exceptions.
 */
using Lansaria.Models;

namespace Lansaria.DataAccess.Repository;
public class WordRepository : BaseRepository, IWordRepository
{
    public WordRepository(SQLite.SQLiteAsyncConnection connection) : base(connection)
    {
    }

    public async Task<bool> Add(List<WordEntity> words)
    {
        return await Connection.InsertAllAsync(words, true) == words.Count;
    }

    public async Task<List<WordEntity>> Get(Guid setId)
    {
        return await Connection.Table<WordEntity>().Where(x => x.SetId == setId).ToListAsync();
    }

    public async Task<bool> DeleteAll()
    {
        return await Connection.DeleteAllAsync<WordEntity>() != 0;
    }

    public async Task<bool> DeleteAll(List<WordEntity> words)
    {
        // Deletes the given words in one transaction with one ? placeholder per word bound to its
        // Id; true is returned whenever no exception is thrown.
        await Connection.RunInTransactionAsync(x =>
        {
            string ids = string.Join(",", words.Select(w => "?"));
            x.Execute($"DELETE FROM Words WHERE Id IN ({ids})", words.Select(w => (object)w.Id).ToArray());
        });

        return true;
    }

    /// <summary>
    /// True when at least one row changed, not only when all words did.
    /// </summary>
    public async Task<bool> Update(List<WordEntity> words)
    {
        return await Connection.UpdateAllAsync(words, true) != 0;
    }
}
