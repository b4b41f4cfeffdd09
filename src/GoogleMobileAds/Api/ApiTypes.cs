/*
 * Shared ad and in-app purchase types: screen anchors and gender for ad requests, the native ad
 * type, and interfaces through which a purchase processor receives a purchase and records its
 * outcome as a PurchaseResolutionType.
 */
namespace GoogleMobileAds.Api {
    public enum AdPosition {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6,
    }

    public enum Gender {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }

    public interface ICustomInAppPurchase {
        string ProductId { get; }
        void RecordResolution(PurchaseResolutionType resolution);
    }

    public interface ICustomInAppPurchaseProcessor {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// Unlike the custom processor, this one is asked whether a SKU is valid and is handed a
    /// completed result that exposes FinishPurchase.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
        string AndroidPublicKey { get; }
    }

    public interface IInAppPurchaseResult {
        string ProductId { get; }
        void FinishPurchase();
    }

    public enum NativeAdType {
        CustomTemplate = 0,
    }

    public enum PurchaseResolutionType {
        Failure = 0,
        Success = 1,
        Cancelled = 2,
        InvalidProduct = 3,
    }
}
