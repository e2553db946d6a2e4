/*
 * Runs the startup data refresh and then moves on to the first real screen. StartUpdate works on a
 * background task. When the stored CurrentVersion is below Constants.REQUIRED_VERSION, it replaces
 * all categories, sets and words with the bundled data_pl.json and carries starred and favorite
 * flags over by id. In every case it then calls ShowConnectionErrorPopup, which repeats until
 * helperService reports a connection. After that, Continue validates the purchase, increments the
 * run count and navigates to the privacy screen or the main screen.
 */
using Lansaria.DataAccess;
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using Lansaria.Models.Json;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using Newtonsoft.Json;

namespace Lansaria.Core.ViewModel
{
    public class UpdateViewModel : BaseViewModel
    {
        private readonly ICategoryRepository _categoryRepository;
        private readonly ISetRepository _setRepository;
        private readonly IWordRepository _wordRepository;

        public UpdateViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService, ICategoryRepository categoryRepository,
            ISetRepository setRepository, IWordRepository wordRepository)
            : base(logProvider, navigationService)
        {
            _categoryRepository = categoryRepository;
            _setRepository = setRepository;
            _wordRepository = wordRepository;
        }

        public void StartUpdate()
        {
            Task.Run(async () =>
            {
                if (SettingsService.CurrentVersion < Constants.REQUIRED_VERSION)
                {
                    // Every delete and add is folded in with &=, so a single failed step leaves
                    // CurrentVersion unchanged and the refresh runs again on the next StartUpdate.
                    var result = true;

                    await Task.Delay(1000);

                    string json = DataLoader.GetJsonData("data_pl.json");
                    var categoriesJson = JsonConvert.DeserializeObject<List<CategoryJson>>(json);

                    var currentCategories = await _categoryRepository.GetAll();

                    // User flags are collected before deletion so they can be reapplied to the
                    // newly built entities whose ids match. An item that no longer appears in the
                    // JSON loses its flag.
                    var favoriteSetsIds = new List<Guid>();
                    var starredSetsIds = new List<Guid>();
                    var starredCategoriesIds = new List<Guid>();

                    if (currentCategories.Any())
                    {
                        var currentSets = new List<SetEntity>();
                        var currentWords = new List<WordEntity>();

                        foreach (var category in currentCategories)
                        {
                            if (category.IsStarred)
                            {
                                starredCategoriesIds.Add(category.Id);
                            }

                            // Sets are gathered per category and words per set, so the delete
                            // calls receive every child of the existing categories.
                            currentSets.AddRange(await _setRepository.GetAll(category.Id));
                        }

                        if (currentSets.Any())
                        {
                            foreach (var set in currentSets)
                            {
                                currentWords.AddRange(await _wordRepository.Get(set.Id));

                                if (set.IsFavorite)
                                {
                                    favoriteSetsIds.Add(set.Id);
                                }

                                if (set.IsStarred)
                                {
                                    starredSetsIds.Add(set.Id);
                                }
                            }
                        }

                        // Words are removed first, then sets, then categories, so children go
                        // before the parents they were gathered from.
                        result &= await _wordRepository.DeleteAll(currentWords);
                        result &= await _setRepository.DeleteAll(currentSets);
                        result &= await _categoryRepository.DeleteAll();
                    }

                    var categoriesToAdd = new List<CategoryEntity>();
                    var setsToAdd = new List<SetEntity>();
                    var wordsToAdd = new List<WordEntity>();

                    // Builds flat lists from the nested JSON. For example, one category with two
                    // sets of ten words each yields one category, two sets and twenty words.
                    foreach (var category in categoriesJson)
                    {
                        foreach (var set in category.Sets)
                        {
                            foreach (var word in set.Words)
                            {
                                wordsToAdd.Add(new WordEntity(word));
                            }

                            // A flag is restored only when the new set id equals the id of a
                            // previously flagged set.
                            setsToAdd.Add(new SetEntity(set, favoriteSetsIds.Contains(set.Id), starredSetsIds.Contains(set.Id)));
                        }

                        categoriesToAdd.Add(new CategoryEntity(category, starredCategoriesIds.Contains(category.Id)));
                    }

                    // Inserts run parents first, the reverse of the deletion order.
                    result &= await _categoryRepository.Add(categoriesToAdd);
                    result &= await _setRepository.Add(setsToAdd);
                    result &= await _wordRepository.Add(wordsToAdd);

                    await Task.Delay(1000);

                    if (result)
                    {
                        SettingsService.CurrentVersion = Constants.REQUIRED_VERSION;
                    }
                }

                // Reached whether or not the refresh ran, so an up-to-date install goes straight
                // to the connection check.
                ShowConnectionErrorPopup();
            });
        }

        public void Continue()
        {
            Task.Run(async () =>
            {
                await ValidatePurchase();

                // Incremented on each Continue call, including the one made after a successful
                // retry.
                SettingsService.AppRunCount++;

                if (!SettingsService.IsPrivacyConfirmed)
                {
                    await NavigationService.Navigate<PrivacyViewModel>();
                }
                else
                {
                    await NavigationService.Navigate<MainViewModel>(Constants.ClearBackStackBundle);
                }
            });
        }

        public override void ShowConnectionErrorPopup()
        {
            if (!helperService.IsConnected)
            {
                ShowPopup("Błąd połączenia",
                    "Aplikacja wymaga połączenia z siecią.",
                    "Spróbuj ponownie",
                    async () =>
                    {
                        // The retry checks again and shows the popup anew while still offline, so
                        // Continue runs only once a connection is reported.
                        if (!helperService.IsConnected)
                        {
                            ShowConnectionErrorPopup();
                        }
                        else
                        {
                            Continue();
                        }
                    },
                    null,
                    null,
                    false);
            }
            else
            {
                Continue();
            }
        }

        private async Task ValidatePurchase()
        {
            logger.LogTrace(TAG + ".ValidatePurchase");

            try
            {
                // After the flag is set, later calls skip the billing query entirely.
                if (!SettingsService.IsPurchaseValidated)
                {
                    var refundedOrders = await GetRefundedOrders();

                    // Stored orders are overwritten only when some come back, so an earlier
                    // non-empty list is kept when the query returns none.
                    if (refundedOrders.Any())
                    {
                        SettingsService.RefundedOrders = refundedOrders;
                    }

                    SettingsService.IsPro = await billingService.CheckIsProPurchased();
                    // Set only after CheckIsProPurchased returns, so if any step throws, the
                    // validation is attempted again on the next call.
                    SettingsService.IsPurchaseValidated = true;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so Continue still goes on to navigation
                // after a billing failure.
                logger.LogError(ex, "");
            }
        }
    }
}
