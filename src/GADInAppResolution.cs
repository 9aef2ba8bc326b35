/// <summary>
/// Four result codes for resolving an in-app purchase, numbered 0 to 3.
/// </summary>
public enum GADInAppResolution
{
    RESOLUTION_SUCCESS = 0,
    RESOLUTION_FAILURE = 1,
    RESOLUTION_INVALID_PRODUCT = 2,
    RESOLUTION_CANCELLED = 3
}
