/*
 * Manages folder rows and, on deletion, the sets and words inside them, over the inherited SQLite
 * connection. Every method catches exceptions and turns them into null or false instead of
 * throwing, so callers must check the result.
 */
using Lansaria.Models;

namespace Lansaria.DataAccess.Repository;
public class FolderRepository : BaseRepository, IFolderRepository
{
    public FolderRepository(SQLite.SQLiteAsyncConnection connection) : base(connection)
    {
    }

    /// <summary>
    /// With includeSets, each folder's Sets is filled by one extra query per folder; the result is
    /// null if any query fails.
    /// </summary>
    public async Task<List<FolderEntity>> GetAll(bool includeSets = false)
    {
        try
        {
            List<FolderEntity> folders = await Connection.Table<FolderEntity>().ToListAsync();

            if (includeSets)
                foreach (var folder in folders)
                    folder.Sets = await Connection.Table<SetEntity>().Where(x => x.FolderId == folder.Id).ToListAsync();

            return folders;
        }
        catch
        {
            return null;
        }
    }

    public async Task<bool> Add(FolderEntity folder)
    {
        try
        {
            if (await Connection.InsertAsync(folder) != 1)
                return false;

            return true;
        }
        catch
        {
            return false;
        }
    }

    public async Task<bool> Update(FolderEntity folder)
    {
        try
        {
            if (await Connection.UpdateAsync(folder) != 1)
                return false;

            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Syncs the table to the given list by Id: stored folders absent from the list are deleted and
    /// listed folders not yet stored are inserted, while folders in both are left unchanged. For
    /// stored A,B and list B,C, A is deleted and C inserted. Sets of deleted folders are not
    /// touched here.
    /// </summary>
    public async Task<bool> UpdateAll(List<FolderEntity> folders)
    {
        try
        {
            List<FolderEntity> allFolders = await Connection.Table<FolderEntity>().ToListAsync();
            var foldersToDelete = allFolders.Where(x => !folders.Any(y => y.Id == x.Id));
            var foldersToAdd = folders.Where(x => !allFolders.Any(y => y.Id == x.Id));

            foreach (var folder in foldersToDelete)
                if (await Connection.DeleteAsync(folder) != 1)
                    return false;

            foreach (var folder in foldersToAdd)
                if (await Connection.InsertAsync(folder) != 1)
                    return false;

            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Deletes the folder, then its sets, then the words of those sets; words are matched against
    /// the sets already loaded in memory, so the set rows need not remain. Each delete runs on its
    /// own, so a false result can follow rows already removed.
    /// </summary>
    public async Task<bool> Delete(Guid id)
    {
        try
        {
            FolderEntity folderToDelete = await Connection.Table<FolderEntity>().FirstOrDefaultAsync(x => x.Id == id);

            if (await Connection.DeleteAsync(folderToDelete) != 1)
                return false;

            List<SetEntity> setsFromDb = await Connection.Table<SetEntity>().ToListAsync();
            var setsToDelete = setsFromDb.Where(x => x.FolderId.HasValue && x.FolderId.Value == id).ToList();

            for (int i = 0; i < setsToDelete.Count; i++)
                if (await Connection.DeleteAsync(setsToDelete[i]) != 1)
                    return false;

            List<WordEntity> wordsFromDb = await Connection.Table<WordEntity>().ToListAsync();
            var wordsToDelete = wordsFromDb.Where(x => setsToDelete.Any(y => y.Id == x.SetId)).ToList();

            for (int i = 0; i < wordsToDelete.Count; i++)
                if (await Connection.DeleteAsync(wordsToDelete[i]) != 1)
                    return false;

            return true;
        }
        catch
        {
            return false;
        }
    }
}
