/*
 * Tests the own-sets area: the manage tab that lists folders and own sets, a folder's set screen,
 * and the set editor. It runs through TestApp, whose app.Popups and app.Presenter record popups,
 * toasts and presented view models. Choices in popups are made by setting their state and calling
 * their action, such as RadioSave, InputAction or a popup's First. Most tests start from
 * OpenManageTab, which seeds data and waits for the tab's list, and each test disposes the
 * returned app itself. Results are checked both on the view models and in the repositories.
 */
using Lansaria.Core;
using Lansaria.Core.ViewModel;
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using Lansaria.Services;
using static Lansaria.Models.Enums;

namespace Lansaria.Tests;

public class ManageTests
{
    private static readonly (string, string)[] Words = { ("pies", "dog"), ("kot", "cat"), ("koń", "horse"), ("krowa", "cow"), ("owca", "sheep") };

    /// <summary>
    /// Seeds a folder created two days ago holding Ssaki, two own sets outside folders and one
    /// application set. It then opens the manage tab and waits for its list; the caller disposes
    /// the returned app.
    /// </summary>
    private static async Task<(TestApp App, FolderEntity Folder, ManageFolderSetsViewModel Manage)> OpenManageTab()
    {
        var app = new TestApp();
        var folder = new FolderEntity { Id = Guid.NewGuid(), Name = "Zwierzęta", CreatedDate = DateTime.UtcNow.AddDays(-2) };
        await app.Resolve<IFolderRepository>().Add(folder);
        await app.AddSet(SetType.Custom, "Ssaki", folder.Id, Words);
        await app.AddSet(SetType.Custom, "Kolory", null, Words);
        await app.AddSet(SetType.Custom, "Auta", null, Words);
        await app.AddSet(SetType.Application, "Owoce", null, Words);
        await app.Navigation.Navigate<ManageFolderSetsViewModel>();
        var manage = await app.Shown<ManageFolderSetsViewModel>();
        // The list loads only after InitData is called here.
        manage.InitData();
        await TestApp.Until(() => manage.Data != null);
        return (app, folder, manage);
    }

    private static void Sort(TestApp app, Action showSortPopup, SortType sortType)
    {
        showSortPopup();
        // Selects the one radio item whose value equals the sort type before saving.
        app.Popups.RadioItems.ForEach(x => x.IsSelected = x.Value == (int)sortType);
        app.Popups.RadioSave();
    }

    [Fact]
    public async Task ManageTabListsFoldersAndOwnSetsSortsSearchesAndOpensThem()
    {
        var (app, _, manage) = await OpenManageTab();
        using var _app = app;
        // Only own items are listed, so the application set Owoce is absent, and the folder comes
        // before the sets.
        Assert.Equal(new[] { "Zwierzęta", "Auta", "Kolory" }, manage.Data.Select(x => x.Name));

        // Sorting by type puts sets before folders.
        Sort(app, manage.ShowSortPopup, SortType.TypeAsc);
        Assert.Equal(new[] { "Auta", "Kolory", "Zwierzęta" }, manage.Data.Select(x => x.Name));
        Sort(app, manage.ShowSortPopup, SortType.NameDesc);
        Assert.Equal(new[] { "Zwierzęta", "Kolory", "Auta" }, manage.Data.Select(x => x.Name));
        // Sorted by date, the folder comes first, since it was created two days before the sets.
        Sort(app, manage.ShowSortPopup, SortType.DateAsc);
        Assert.Equal("Zwierzęta", manage.Data[0].Name);
        manage.SearchItems("Kol");
        Assert.Equal(new[] { "Kolory" }, manage.Data.Select(x => x.Name));
        manage.SearchItems("");

        // A folder opens its set screen, a set opens its learn screen, and editing a set opens the
        // editor in edit mode.
        await manage.ItemClickCommand.ExecuteAsync(manage.Data.Single(x => x.Name == "Zwierzęta"));
        Assert.Equal("Zwierzęta", (await app.Shown<ManageSetsViewModel>()).HeaderText);
        await manage.ItemClickCommand.ExecuteAsync(manage.Data.Single(x => x.Name == "Kolory"));
        Assert.Equal("Kolory", (await app.Shown<LearnTypeViewModel>()).Model.Name);
        await manage.EditCommand.ExecuteAsync(manage.Data.Single(x => x.Name == "Kolory"));
        Assert.True((await app.Shown<ManageSetViewModel>()).IsEdit);
    }

    [Fact]
    public async Task FoldersAreCreatedAndRenamedButNotWithAnEmptyOrTakenName()
    {
        var (app, folder, manage) = await OpenManageTab();
        using var _app = app;
        var folders = app.Resolve<IFolderRepository>();

        manage.CreateFolderCommand.Execute();
        // An empty name is refused with a toast, and so is ZWIERZĘTA, which matches the existing
        // folder apart from case. Rośliny becomes the second folder.
        app.Popups.InputText = "";
        app.Popups.InputAction();
        app.Popups.InputText = "ZWIERZĘTA";
        app.Popups.InputAction();
        app.Popups.InputText = "Rośliny";
        app.Popups.InputAction();
        await TestApp.Until(() => manage.Data.Any(x => x.Name == "Rośliny" && x.IsFolder));
        Assert.Equal(new[] { "Nazwa nie może być pusta.", "Folder o takiej nazwie już istnieje." }, app.Popups.Toasts);
        Assert.Equal(2, (await folders.GetAll()).Count);

        // Editing a folder fills the input with its name, and the new name is saved under the same
        // id.
        await manage.EditCommand.ExecuteAsync(manage.Data.Single(x => x.Name == "Zwierzęta"));
        Assert.Equal("Zwierzęta", app.Popups.InputText);
        app.Popups.InputText = "Ssaki i ptaki";
        app.Popups.InputAction();
        await TestApp.Until(() => manage.Data.Any(x => x.Name == "Ssaki i ptaki"));
        Assert.Equal("Ssaki i ptaki", (await folders.GetAll()).Single(x => x.Id == folder.Id).Name);
    }

    [Fact]
    public async Task ManageTabDeletesSetsAndFoldersWithUndo()
    {
        var (app, folder, manage) = await OpenManageTab();
        using var _app = app;
        var sets = app.Resolve<ISetRepository>();
        var deleted = new List<string>();
        manage.DeleteSetEvent += (sender, name) => deleted.Add(name);

        // A set is deleted at once without confirmation, leaving 2 of 3 own sets. Undo brings it
        // back with its 5 words.
        await manage.DeleteCommand.ExecuteAsync(manage.Data.Single(x => x.Name == "Kolory"));
        Assert.DoesNotContain(manage.Data, x => x.Name == "Kolory");
        Assert.Equal(2, (await sets.GetAll(SetType.Custom)).Count);
        manage.RestoreRemovedItem();
        await TestApp.Until(() => manage.Data.Any(x => x.Name == "Kolory"));
        var restored = (await sets.GetAll(SetType.Custom)).Single(x => x.Name == "Kolory");
        Assert.Equal(5, (await app.Resolve<IWordRepository>().Get(restored.Id)).Count);

        // A folder asks for confirmation first; accepting removes the folder along with its set,
        // and undo brings both back.
        await manage.DeleteCommand.ExecuteAsync(manage.Data.Single(x => x.Name == "Zwierzęta"));
        Assert.Equal("Usuń", app.Popups.Popups.Single().Title);
        app.Popups.Popups.Single().First();
        await TestApp.Until(() => deleted.Count == 2);
        Assert.Empty(await app.Resolve<IFolderRepository>().GetAll());
        Assert.Empty(await sets.GetAllByFolderId(folder.Id));
        manage.RestoreRemovedItem();
        await TestApp.Until(() => manage.Data.Any(x => x.Name == "Zwierzęta"));
        Assert.Single(await sets.GetAllByFolderId(folder.Id));
        // DeleteSetEvent receives each removed item's name in order.
        Assert.Equal(new[] { "Kolory", "Zwierzęta" }, deleted);
    }

    [Fact]
    public async Task FolderScreenListsItsSetsSortsSearchesDeletesWithUndoAndOpensThem()
    {
        using var app = new TestApp();
        // Two of the three sets go into the folder, so the screen lists only those.
        var folder = new FolderEntity { Id = Guid.NewGuid(), Name = "Zwierzęta", CreatedDate = DateTime.UtcNow, Sets = new() };
        await app.Resolve<IFolderRepository>().Add(folder);
        await app.AddSet(SetType.Custom, "Ssaki", folder.Id, Words);
        await app.AddSet(SetType.Custom, "Ptaki", folder.Id, Words);
        await app.AddSet(SetType.Custom, "Poza folderem", null, Words);
        await app.Navigation.Navigate<ManageSetsViewModel, ManageSetItemModel>(new ManageSetItemModel(folder));
        var screen = await app.Shown<ManageSetsViewModel>();
        await TestApp.Until(() => screen.Sets != null);
        Assert.Equal(new[] { "Ptaki", "Ssaki" }, screen.Sets.Select(x => x.Name));

        Sort(app, screen.ShowSortPopup, SortType.NameDesc);
        Assert.Equal(new[] { "Ssaki", "Ptaki" }, screen.Sets.Select(x => x.Name));
        screen.SearchItems("Pta");
        Assert.Equal(new[] { "Ptaki" }, screen.Sets.Select(x => x.Name));

        await screen.DeleteCommand.ExecuteAsync(screen.Sets[0]);
        await TestApp.Until(() => screen.Sets.Count == 1);
        Assert.Single(await app.Resolve<ISetRepository>().GetAllByFolderId(folder.Id));
        // Records, at each adapter refresh after the undo, whether every listed set has its 5
        // words. The test needs at least two refreshes, all with words loaded.
        var wordsLoaded = new System.Collections.Concurrent.ConcurrentQueue<bool>();
        screen.RefreshAdapterEvent += (sender, e) => wordsLoaded.Enqueue(screen.Sets.All(x => x.Entity.Words?.Count == 5));
        screen.RestoreRemovedItem();
        await TestApp.Until(() => screen.Sets.Count == 2 && wordsLoaded.Count >= 2);
        Assert.DoesNotContain(false, wordsLoaded);
        Assert.Equal(2, (await app.Resolve<ISetRepository>().GetAllByFolderId(folder.Id)).Count);

        await screen.ItemClickCommand.ExecuteAsync(screen.Sets[0]);
        await app.Shown<LearnTypeViewModel>();
        await screen.EditCommand.ExecuteAsync(screen.Sets[0]);
        Assert.True((await app.Shown<ManageSetViewModel>()).IsEdit);
        // Starting a new set from the folder screen opens the editor for a new set with this
        // folder already chosen.
        await screen.ShowSetManagerCommand.ExecuteAsync();
        var editor = app.Presenter.Shown.Last().ViewModel.As<ManageSetViewModel>();
        await TestApp.Until(() => editor.SelectedFolder != null);
        Assert.Equal((false, folder.Id), (editor.IsEdit, editor.SelectedFolder.Id));
    }

    [Fact]
    public async Task UndoOnTheFolderScreenRefreshesTheFolderCountOnTheManageTab()
    {
        var (app, _, manage) = await OpenManageTab();
        using var _app = app;
        await manage.ItemClickCommand.ExecuteAsync(manage.Data.Single(x => x.Name == "Zwierzęta"));
        var folderScreen = await app.Shown<ManageSetsViewModel>();
        await TestApp.Until(() => folderScreen.Sets?.Count == 1);

        // Deleting on the folder screen updates the folder's set count on the manage tab to 0, and
        // undo sets it back to 1.
        await folderScreen.DeleteCommand.ExecuteAsync(folderScreen.Sets[0]);
        await TestApp.Until(() => manage.Data.Single(x => x.Name == "Zwierzęta").FolderDescription == "Liczba zestawów: 0");
        folderScreen.RestoreRemovedItem();
        await TestApp.Until(() => manage.Data.Single(x => x.Name == "Zwierzęta").FolderDescription != "Liczba zestawów: 0");
        Assert.Equal("Liczba zestawów: 1", manage.Data.Single(x => x.Name == "Zwierzęta").FolderDescription);
    }

    [Fact]
    public async Task FreeUsersOwnAtMostTenSets()
    {
        var (app, folder, manage) = await OpenManageTab();
        using var _app = app;
        await app.Navigation.Navigate<ManageSetsViewModel, ManageSetItemModel>(new ManageSetItemModel(new FolderEntity { Id = folder.Id, Name = folder.Name, Sets = new() }));
        var folderScreen = await app.Shown<ManageSetsViewModel>();
        // Three own sets already exist, so this loop brings the total to ten.
        for (var i = 3; i < 10; i++)
            await app.AddSet(SetType.Custom, $"Zestaw {i}", null, Words);

        // At ten sets, both screens show an Informacja popup instead of the editor; after PRO is
        // restored, both open the editor.
        await manage.ShowSetManagerCommand.ExecuteAsync();
        await folderScreen.ShowSetManagerCommand.ExecuteAsync();
        Assert.Equal(2, app.Popups.Popups.Count(x => x.Title == "Informacja"));
        Assert.DoesNotContain(app.Presenter.Shown, x => x.ViewModel is ManageSetViewModel);

        await app.RestorePro();
        await manage.ShowSetManagerCommand.ExecuteAsync();
        await folderScreen.ShowSetManagerCommand.ExecuteAsync();
        Assert.Equal(2, app.Presenter.Shown.Count(x => x.ViewModel is ManageSetViewModel));
    }

    [Fact]
    public async Task SetEditorRefusesEmptyOrDuplicatePairsAndSavesANamedSetOfAtLeastFivePairs()
    {
        using var app = new TestApp();
        var folder = new FolderEntity { Id = Guid.NewGuid(), Name = "Zwierzęta", CreatedDate = DateTime.UtcNow };
        await app.Resolve<IFolderRepository>().Add(folder);
        await app.Navigation.Navigate<ManageSetViewModel, ManageSetParameter>(new ManageSetParameter { FolderId = folder.Id });
        var editor = await app.Shown<ManageSetViewModel>();
        await TestApp.Until(() => editor.SelectedFolder != null);
        // Fills both fields and tries to add the pair, as the editor's add button would.
        void Add(string polish, string english)
        {
            editor.PolishValue = polish;
            editor.EnglishValue = english;
            editor.AddWordCommand.Execute();
        }

        // A pair with an empty or blank side is refused.
        Add("pies", "");
        Add(" ", "dog ");
        foreach (var (polish, english) in Words.Take(4))
            Add(polish, english);
        // "kot!" is refused as already added, since kot with cat is already in the list.
        Add("kot!", "cat");
        // Saving without a name is refused, and once named, saving with four pairs is refused as
        // too few.
        await editor.SaveCommand.ExecuteAsync();
        editor.Name = "Moje zwierzęta";
        await editor.SaveCommand.ExecuteAsync();
        // The misspelt pair is corrected by editing it and adding again, which replaces it instead
        // of adding a new one. Re-adding the unchanged first pair gives no duplicate toast.
        Add("owca", "ship");
        editor.Edit(editor.Words.Last());
        editor.EnglishValue = "sheep";
        editor.AddWordCommand.Execute();
        editor.Edit(editor.Words.First());
        editor.AddWordCommand.Execute();
        // Adding and then deleting lis leaves five pairs, so the save succeeds and closes the
        // editor.
        Add("lis", "fox");
        editor.Delete(editor.Words.Last().Id);
        await editor.SaveCommand.ExecuteAsync();

        Assert.Equal(new[] { "Wypełnij wszystkie pola.", "Wypełnij wszystkie pola.", "Wprowadzone tłumaczenie zostało już dodane.", "Wprowadź nazwę zestawu.", "Dodaj przynajmniej 5 tłumaczeń.", "Zestaw został dodany" }, app.Popups.Toasts);
        Assert.Contains(editor, app.Presenter.Closed);
        var set = Assert.Single(await app.Resolve<ISetRepository>().GetAllByFolderId(folder.Id));
        Assert.Equal(("Moje zwierzęta", 5), (set.Name, set.WordsCount));
        // The stored English words match the list, with sheep and not ship.
        Assert.Equal(Words.Select(x => x.Item2).OrderBy(x => x), (await app.Resolve<IWordRepository>().Get(set.Id)).Select(x => x.ValueEN).OrderBy(x => x));
    }

    [Fact]
    public async Task EditingASetKeepsTheAnswerCountersAndTheSetCanBeDeleted()
    {
        using var app = new TestApp();
        var set = await app.AddSet(SetType.Custom, "Zwierzęta", null, Words);
        // Every word gets 2 right quiz answers before editing.
        set.Words.ForEach(x => x.QuizCorrectAnswers = 2);
        await app.Resolve<IWordRepository>().Update(set.Words);
        await app.Navigation.Navigate<ManageSetViewModel, ManageSetParameter>(new ManageSetParameter { SetEntity = set });
        var editor = await app.Shown<ManageSetViewModel>();
        await TestApp.Until(() => editor.Words?.Count == 5 && editor.SelectedFolder != null);

        // Changing kot's English and adding lis keeps the counters of existing words, including
        // the edited one, while lis starts at 0.
        editor.Edit(editor.Words.Single(x => x.PolishValue == "kot"));
        editor.EnglishValue = "kitten";
        editor.AddWordCommand.Execute();
        editor.PolishValue = "lis";
        editor.EnglishValue = "fox";
        editor.AddWordCommand.Execute();
        await editor.SaveCommand.ExecuteAsync();

        var words = await app.Resolve<IWordRepository>().Get(set.Id);
        Assert.Equal(6, words.Count);
        Assert.Equal("kitten", words.Single(x => x.ValuePL == "kot").ValueEN);
        Assert.All(words, x => Assert.Equal(x.ValuePL == "lis" ? 0 : 2, x.QuizCorrectAnswers));

        // Deleting asks for confirmation; once the set is gone, saving the editor again shows
        // Błąd.
        editor.DeleteSet();
        app.Popups.Popups.Single().First();
        await TestApp.Until(() => app.Popups.Toasts.Contains("Zestaw został usunięty"));
        Assert.Null(await app.Resolve<ISetRepository>().GetById(set.Id));
        await editor.SaveCommand.ExecuteAsync();
        Assert.Equal("Błąd", app.Popups.Toasts.Last());
    }
}
