using Lansaria.Core.ViewModel;
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using Lansaria.Services;
using MvvmCross;
using MvvmCross.ViewModels;

namespace Lansaria.Core;

/// <summary>
/// Creates the tables, registers the repositories and the billing service, and starts with the
/// update screen. The host registers the platform services and the database before Initialize.
/// </summary>
public class App : MvxApplication
{
    public override void Initialize()
    {
        var connection = Mvx.IoCProvider.Resolve<IDatabaseService>().Connection;
        connection.CreateTablesAsync<CategoryEntity, SetEntity, WordEntity, FolderEntity, LevelResultEntity>().Wait();

        Mvx.IoCProvider.RegisterSingleton<ICategoryRepository>(new CategoryRepository(connection));
        Mvx.IoCProvider.RegisterSingleton<ISetRepository>(new SetRepository(connection));
        Mvx.IoCProvider.RegisterSingleton<IWordRepository>(new WordRepository(connection));
        Mvx.IoCProvider.RegisterSingleton<IFolderRepository>(new FolderRepository(connection));
        Mvx.IoCProvider.RegisterSingleton<ILevelResultRepository>(new LevelResultRepository(connection));
        Mvx.IoCProvider.RegisterType<IBillingService, BillingService>();

        RegisterAppStart<UpdateViewModel>();
    }
}
