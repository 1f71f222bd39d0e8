/*
 * Declares the public enums and interfaces that the ad API shares: screen anchor positions, gender
 * values, the native ad type, purchase outcomes, and the contracts that in-app purchase handling
 * implements.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The numeric values do not follow declaration order, so code that casts these enums to int
    /// depends on the numbers. For example, Top is 0 and Bottom is 1.
    /// </summary>
    public enum AdPosition
    {
        Bottom = 1,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6,
        Top = 0,
        TopLeft = 2,
        TopRight = 3
    }

    public enum Gender
    {
        Female = 2,
        Male = 1,
        Unknown = 0
    }

    public interface ICustomInAppPurchase
    {
        void RecordResolution(GoogleMobileAds.Api.PurchaseResolutionType resolution);

        string ProductId { get; }
    }

    public interface ICustomInAppPurchaseProcessor
    {
        void ProcessInAppPurchase(GoogleMobileAds.Api.ICustomInAppPurchase purchase);
    }

    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(GoogleMobileAds.Api.IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);

       string  AndroidPublicKey { get; }
    }

    public interface IInAppPurchaseResult
    {
        void FinishPurchase();

        string ProductId { get; }
    }

    public enum NativeAdType
    {
        CustomTemplate
    }

    /// <summary>
    /// Failure is 0, so a default-initialised resolution reads as Failure. In Gender, the value 0
    /// is Unknown.
    /// </summary>
    public enum PurchaseResolutionType
    {
        Cancelled = 2,
        Failure = 0,
        InvalidProduct = 3,
        Success = 1
    }
}
