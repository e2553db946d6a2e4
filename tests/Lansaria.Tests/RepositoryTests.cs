/*
 * Tests the SQLite-backed set, word and folder repositories against a fresh database file. xUnit
 * builds a new instance for every test, so each test gets its own GUID-named temp file.
 * InitializeAsync creates all five tables before the test body runs, and DisposeAsync closes the
 * connection and removes the file. Tests build sets with the Set helper, store them through the
 * repositories, and then read the rows back through another repository or the raw connection.
 */
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using SQLite;
using static Lansaria.Models.Enums;

namespace Lansaria.Tests;

public class RepositoryTests : IAsyncLifetime
{
    /// <summary>
    /// The true argument makes sqlite-net store DateTime values as ticks.
    /// </summary>
    private readonly SQLiteAsyncConnection _connection = new(Path.Combine(Path.GetTempPath(), $"lansaria-{Guid.NewGuid()}.sqlite"), true);

    public async Task InitializeAsync() =>
        await _connection.CreateTablesAsync<CategoryEntity, SetEntity, WordEntity, FolderEntity, LevelResultEntity>();

    public async Task DisposeAsync()
    {
        // Closing comes first so the file is no longer held open when it is deleted.
        await _connection.CloseAsync();
        File.Delete(_connection.DatabasePath);
    }

    /// <summary>
    /// Builds a set in memory only, with nothing stored yet. With the default of 5 it gets words
    /// pl0/en0 to pl4/en4, all pointing at the set's Id, and WordsCount matches the list length.
    /// </summary>
    internal static SetEntity Set(SetType type, Guid? folderId = null, int words = 5)
    {
        var set = new SetEntity { Id = Guid.NewGuid(), Name = "Zestaw", SetType = type, FolderId = folderId, WordsCount = words };
        // set.Id is assigned in the initializer above, so every word's SetId already refers to it.
        set.Words = Enumerable.Range(0, words).Select(i => new WordEntity { Id = Guid.NewGuid(), SetId = set.Id, ValuePL = $"pl{i}", ValueEN = $"en{i}" }).ToList();
        return set;
    }

    [Fact]
    public async Task UpdateWithWordsDeletesMissingUpdatesKnownAndInsertsNew()
    {
        var repository = new SetRepository(_connection);
        var set = Set(SetType.Custom);
        await repository.Add(set, includeWords: true);

        // After the first word is removed, the word that was second becomes Words[0], and that is
        // the one renamed. The set keeps 4 old words and gains 1 new one, 5 in all.
        var removed = set.Words[0];
        set.Words.Remove(removed);
        set.Words[0].ValueEN = "changed";
        var added = new WordEntity { Id = Guid.NewGuid(), SetId = set.Id, ValuePL = "nowe", ValueEN = "new" };
        set.Words.Add(added);

        Assert.True(await repository.Update(set, updateWords: true));

        var stored = await new WordRepository(_connection).Get(set.Id);
        // Ids are sorted on both sides because the order of rows read from the table is not relied
        // on.
        Assert.Equal(set.Words.Select(x => x.Id).OrderBy(x => x), stored.Select(x => x.Id).OrderBy(x => x));
        Assert.DoesNotContain(stored, x => x.Id == removed.Id);
        Assert.Equal("changed", stored.Single(x => x.Id == set.Words[0].Id).ValueEN);
        Assert.Equal("new", stored.Single(x => x.Id == added.Id).ValueEN);
    }

    [Fact]
    public async Task FolderDeleteRemovesItsSetsAndTheirWordsOnly()
    {
        var folders = new FolderRepository(_connection);
        var sets = new SetRepository(_connection);
        var folder = new FolderEntity { Id = Guid.NewGuid(), Name = "Folder", CreatedDate = DateTime.UtcNow };
        var otherFolder = new FolderEntity { Id = Guid.NewGuid(), Name = "Inny", CreatedDate = DateTime.UtcNow };
        await folders.Add(folder);
        await folders.Add(otherFolder);
        var inFolder = Set(SetType.Custom, folder.Id);
        var inOtherFolder = Set(SetType.Custom, otherFolder.Id);
        var outside = Set(SetType.Custom);
        foreach (var set in new[] { inFolder, inOtherFolder, outside })
            await sets.Add(set, includeWords: true);

        Assert.True(await folders.Delete(folder.Id));
        // Deleting an id that matches no folder reports false.
        Assert.False(await folders.Delete(Guid.NewGuid()));

        Assert.Equal(new[] { otherFolder.Id }, (await folders.GetAll()).Select(x => x.Id));
        Assert.Null(await sets.GetById(inFolder.Id));
        Assert.Empty(await new WordRepository(_connection).Get(inFolder.Id));
        // Three sets of 5 words each make 15 words, and the deleted folder's set takes 5 of them,
        // leaving 10. So the words of the other two sets survive.
        Assert.Equal(10, (await _connection.Table<WordEntity>().ToListAsync()).Count);
        Assert.NotNull(await sets.GetById(inOtherFolder.Id));
        Assert.NotNull(await sets.GetById(outside.Id));
    }

    [Fact]
    public async Task DeleteAllRemovesTheListedWordsAndSetsBeforeItReturns()
    {
        var sets = new SetRepository(_connection);
        var removed = Set(SetType.Application);
        var kept = Set(SetType.Application);
        await sets.Add(removed, includeWords: true);
        await sets.Add(kept, includeWords: true);

        Assert.True(await new WordRepository(_connection).DeleteAll(removed.Words));
        // The two sets hold 10 words, and removing 5 leaves 5. This count is taken before the sets
        // are deleted, which shows the word delete has finished by the time its await returns.
        Assert.Equal(5, await _connection.Table<WordEntity>().CountAsync());
        Assert.True(await sets.DeleteAll(new List<SetEntity> { removed }));
        Assert.Equal(new[] { kept.Id }, (await _connection.Table<SetEntity>().ToListAsync()).Select(x => x.Id));
    }

    [Fact]
    public async Task SetsAreFoundByTypeAndFolder()
    {
        var repository = new SetRepository(_connection);
        var folderId = Guid.NewGuid();
        var application = Set(SetType.Application);
        var inFolder = Set(SetType.Custom, folderId);
        var withoutFolder = Set(SetType.Custom);
        // The list overload is called without includeWords, and this test only looks at set rows.
        await repository.Add(new List<SetEntity> { application, inFolder, withoutFolder });

        // With Custom and true, only the custom set with no folder comes back. Asking without the
        // flag returns both custom sets, and asking for All with the flag returns all 3, including
        // the one in a folder.
        Assert.Equal(new[] { withoutFolder.Id }, (await repository.GetAll(SetType.Custom, true)).Select(x => x.Id));
        Assert.Equal(2, (await repository.GetAll(SetType.Custom)).Count);
        Assert.Equal(3, (await repository.GetAll(SetType.All, true)).Count);
        Assert.Equal(new[] { inFolder.Id }, (await repository.GetAllByFolderId(folderId)).Select(x => x.Id));
    }

    [Fact]
    public async Task FolderUpdateAllDeletesMissingAndInsertsNew()
    {
        var repository = new FolderRepository(_connection);
        var kept = new FolderEntity { Id = Guid.NewGuid(), Name = "Zostaje" };
        var removed = new FolderEntity { Id = Guid.NewGuid(), Name = "Usunięty" };
        await repository.Add(kept);
        await repository.Add(removed);
        var added = new FolderEntity { Id = Guid.NewGuid(), Name = "Nowy" };

        // The removed folder is left out of the list, so UpdateAll deletes it. The kept folder
        // comes in under a new name.
        Assert.True(await repository.UpdateAll(new List<FolderEntity> { new() { Id = kept.Id, Name = "Inna nazwa" }, added }));

        var stored = await repository.GetAll();
        Assert.Equal(new[] { added.Id, kept.Id }.OrderBy(x => x), stored.Select(x => x.Id).OrderBy(x => x));
        // The stored row keeps its original name, so the incoming name of a known folder is not
        // written.
        Assert.Equal("Zostaje", stored.Single(x => x.Id == kept.Id).Name);
    }
}
