/*
 * Declares reading all level results and adding one level result.
 */
using Lansaria.Models;

namespace Lansaria.DataAccess.Repository
{
	public interface ILevelResultRepository
	{
		Task<List<LevelResultEntity>> GetAll();
		Task<bool> Add(LevelResultEntity levelResult);
	}
}
