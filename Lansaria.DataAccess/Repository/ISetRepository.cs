/*
 * Declares set store operations: queries by category, type, folder or Id, updates that can also
 * sync a set's words, and deletes of one, several or all sets.
 */
using Lansaria.Models;
using static Lansaria.Models.Enums;

namespace Lansaria.DataAccess.Repository;

public interface ISetRepository
{
    Task<bool> Add(List<SetEntity> sets);
    Task<List<SetEntity>> GetAll(Guid categoryId);
    Task<List<SetEntity>> GetAll(SetType type, bool withoutFolders = false);
    Task<List<SetEntity>> GetAllByFolderId(Guid id);
    Task<SetEntity> GetById(Guid id);
    Task<bool> Update(SetEntity set, bool updateWords = false);
    Task<bool> Delete(Guid id);
    Task<bool> DeleteAll(List<SetEntity> sets);
    Task<bool> DeleteAll();
    Task<bool> Add(SetEntity set, bool includeWords = false);
}
