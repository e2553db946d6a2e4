/*
 * Reads and writes category rows through the inherited connection with no error handling, so
 * SQLite exceptions reach the caller.
 */
using Lansaria.Models;

namespace Lansaria.DataAccess.Repository;

public class CategoryRepository : BaseRepository, ICategoryRepository
{
    public CategoryRepository(SQLite.SQLiteAsyncConnection connection) : base(connection)
    {
    }

    public async Task<List<CategoryEntity>> GetAll()
    {
        return await Connection.Table<CategoryEntity>().ToListAsync();
    }

    /// <summary>
    /// Runs the inserts in one transaction; true only when every item was inserted, so an empty
    /// list gives true.
    /// </summary>
    public async Task<bool> Add(List<CategoryEntity> categories)
    {
        return await Connection.InsertAllAsync(categories, true) == categories.Count;
    }

    public async Task<bool> Update(CategoryEntity category)
    {
        return await Connection.UpdateAsync(category) != 0;
    }

    public async Task<bool> DeleteAll()
    {
        return await Connection.DeleteAllAsync<CategoryEntity>() != 0;
    }
}
