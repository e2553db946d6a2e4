/*
 * Declares the category store operations that CategoryRepository implements over the SQLite
 * connection.
 */
using Lansaria.Models;

namespace Lansaria.DataAccess.Repository;

public interface ICategoryRepository
{
    Task<List<CategoryEntity>> GetAll();
    Task<bool> Add(List<CategoryEntity> categories);
    Task<bool> Update(CategoryEntity category);
    Task<bool> DeleteAll();
}
