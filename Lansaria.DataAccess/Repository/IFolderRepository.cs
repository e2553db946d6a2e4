/*
 * Declares folder store operations, including list syncing and deleting a folder with its sets and
 * words.
 */
using Lansaria.Models;

namespace Lansaria.DataAccess.Repository;
public interface IFolderRepository
{
    Task<List<FolderEntity>> GetAll(bool includeSets = false);
    Task<bool> Add(FolderEntity folder);
    Task<bool> Update(FolderEntity folder);
    Task<bool> UpdateAll(List<FolderEntity> folders);
    Task<bool> Delete(Guid id);
}
