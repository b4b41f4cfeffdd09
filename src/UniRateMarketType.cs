/// <summary>
/// Market choices; Google Play is zero, so it is the default.
/// </summary>
public enum UniRateMarketType {
    GooglePlay = 0,
    AmazonAppstore = 1,
}
