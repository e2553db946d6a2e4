namespace Lansaria.Models;

public class Enums
{
    public enum AndroidAdapterType
    {
        FavoriteSets,
        ManageWords,
        ManageSets,
        ManageFolderSets,
    }
    
    /// <summary>
    /// Words and level results store these values in the database, so reordering members changes
    /// what stored rows mean.
    /// </summary>
    public enum LearnType
    {
        Quiz,
        Listen,
        Write,
        Speech
    }

    public enum PurchaseResult
    {
        Purchased,
        BillingUnavailable,
        UserCancelled,
        AppStoreUnavailable,
        PaymentNotAllowed,
        PaymentInvalid,
        ServiceUnavailable,
        AlreadyOwned,
        GeneralError
    }

    public enum SetType
    {
        Application,
        Custom,
        All,
    }

    public enum Setting
    {
        About,
        RateApp,
        RemoveAds,
        PrivacyPolicy,
        Contact,
        RestorePurchase,
        TtsInfo,
        Sound,
        NightMode,
        FacebookGroup,
    }

    public enum SortType
    {
        NameAsc,
        NameDesc,
        DateAsc,
        DateDesc,
        TypeAsc,
        TypeDesc,
    }

    public enum SoundType
    {
        Correct,
        Incorrect,
    }

    /// <summary>
    /// AllLearn comes first, so every other member is offset by one from LearnType, for example
    /// QuizLearn is 1 and Quiz is 0.
    /// </summary>
    public enum StatisticLearnType
    {
        AllLearn,
        QuizLearn,
        ListenLearn,
        WriteLearn,
        SpeechLearn,
    }

    public enum StatisticType
    {
        Daily,
        Weekly,
        Monthly,
        All,
    }
}
