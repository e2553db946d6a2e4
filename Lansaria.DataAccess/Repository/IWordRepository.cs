/*
 * Declares word store operations: bulk add, update and delete, and lookup by set Id.
 */
using Lansaria.Models;

namespace Lansaria.DataAccess.Repository;
public interface IWordRepository
{
    Task<bool> Add(List<WordEntity> words);
    Task<List<WordEntity>> Get(Guid setId);
    Task<bool> DeleteAll(List<WordEntity> words);
    Task<bool> DeleteAll();
    Task<bool> Update(List<WordEntity> words);
}
