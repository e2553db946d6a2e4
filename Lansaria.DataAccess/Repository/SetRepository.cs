/*
 * Stores sets and keeps their word rows in step with them over the inherited SQLite connection.
 * Queries filter by category, type, folder or Id; Update and Add can also write a set's Words
 * list, and Delete removes a set's words before the set. Some methods catch exceptions and return
 * false or null, while others let them propagate.
 */
using Lansaria.Models;
using static Lansaria.Models.Enums;

namespace Lansaria.DataAccess.Repository;

public class SetRepository : BaseRepository, ISetRepository
{
    public SetRepository(SQLite.SQLiteAsyncConnection connection) : base(connection)
    {
    }

    /// <summary>
    /// Inserts in one transaction; true only if every set was inserted.
    /// </summary>
    public async Task<bool> Add(List<SetEntity> sets)
    {
        return await Connection.InsertAllAsync(sets, true) == sets.Count;
    }

    public async Task<List<SetEntity>> GetAll(Guid categoryId)
    {
        // Only Application sets of the category are returned, never folder sets.
        return await Connection.Table<SetEntity>().Where(x => x.CategoryId == categoryId && x.SetType == SetType.Application).ToListAsync();
    }

    /// <summary>
    /// All returns every set and ignores withoutFolders.
    /// </summary>
    public async Task<List<SetEntity>> GetAll(SetType type, bool withoutFolders = false)
    {
        List<SetEntity> sets = new();

        if (type != SetType.All)
        {
            // withoutFolders keeps only sets whose FolderId is null.
            if (withoutFolders)
                sets = await Connection.Table<SetEntity>().Where(x => x.SetType == type && x.FolderId == null).ToListAsync();
            else
                sets = await Connection.Table<SetEntity>().Where(x => x.SetType == type).ToListAsync();
        }
        else
            sets = await Connection.Table<SetEntity>().ToListAsync();

        return sets;
    }

    public async Task<SetEntity> GetById(Guid id)
    {
        return await Connection.Table<SetEntity>().FirstOrDefaultAsync(x => x.Id == id);
    }

    /// <summary>
    /// Only sets of type Custom in the given folder are returned; a query failure gives null.
    /// </summary>
    public async Task<List<SetEntity>> GetAllByFolderId(Guid id)
    {
        try
        {
            return await Connection.Table<SetEntity>().Where(x => x.FolderId == id && x.SetType == SetType.Custom).ToListAsync();
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Saves the set row first and stops with false unless exactly one row changed. With
    /// updateWords, set.Words must not be null and becomes the full word list: stored words missing
    /// from it are deleted, the rest are updated or inserted by Id. For stored w1,w2 and Words
    /// w2,w3, w1 is deleted, w2 updated and w3 inserted. Exceptions are not caught.
    /// </summary>
    public async Task<bool> Update(SetEntity set, bool updateWords)
    {
        if (await Connection.UpdateAsync(set) != 1)
            return false;

        if (updateWords)
        {
            List<WordEntity> dbWords = await Connection.Table<WordEntity>().Where(x => x.SetId == set.Id).ToListAsync();
            var wordsToDelete = dbWords.Where(x => !set.Words.Any(y => y.Id == x.Id)).ToList();

            foreach (var wordToDelete in wordsToDelete)
                if (await Connection.DeleteAsync(wordToDelete) != 1)
                    return false;

            List<WordEntity> wordsToAdd = new();
            List<WordEntity> wordsToUpdate = new();

            foreach (var word in set.Words)
            {
                if (dbWords.FirstOrDefault(x => x.Id == word.Id) is null)
                    wordsToAdd.Add(word);
                else
                    wordsToUpdate.Add(word);
            }

            // Updates run before inserts, and a count mismatch on the update skips the insert; an
            // empty list skips its call.
            if ((wordsToUpdate.Count > 0 && await Connection.UpdateAllAsync(wordsToUpdate, true) != wordsToUpdate.Count)
                || (wordsToAdd.Count > 0 && await Connection.InsertAllAsync(wordsToAdd, true) != wordsToAdd.Count))
                return false;
        }

        return true;
    }

    /// <summary>
    /// Deletes the set's words before the set itself, one row at a time; the result is true only
    /// when the set row is removed.
    /// </summary>
    public async Task<bool> Delete(Guid id)
    {
        try
        {
            SetEntity setToDelete = await Connection.Table<SetEntity>().FirstOrDefaultAsync(x => x.Id == id);

            List<WordEntity> wordsToDelete = await Connection.Table<WordEntity>().Where(x => x.SetId == id).ToListAsync();

            for (int i = 0; i < wordsToDelete.Count; i++)
                if (await Connection.DeleteAsync(wordsToDelete[i]) != 1)
                    return false;

            return await Connection.DeleteAsync(setToDelete) == 1;
        }
        catch
        {
            return false;
        }
    }

    public async Task<bool> DeleteAll(List<SetEntity> sets)
    {
        // One ? placeholder per set with the Ids bound as parameters, so three sets give IN
        // (?,?,?). The table name is written out and must match the table SetEntity maps to; words
        // of these sets stay, and true is returned whenever no exception is thrown.
        await Connection.RunInTransactionAsync(x =>
        {
            string ids = string.Join(",", sets.Select(w => "?"));
            x.Execute($"DELETE FROM Sets WHERE Id IN ({ids})", sets.Select(w => (object)w.Id).ToArray());
        });

        return true;
    }

    public async Task<bool> DeleteAll()
    {
        return await Connection.DeleteAllAsync<SetEntity>() != 0;
    }

    public async Task<bool> Add(SetEntity set, bool includeWords)
    {
        try
        {
            if (await Connection.InsertAsync(set) != 1)
                return false;

            if (includeWords)
                if (await Connection.InsertAllAsync(set.Words, true) != set.Words.Count)
                    return false;

            return true;
        }
        catch
        {
            return false;
        }
    }
}
