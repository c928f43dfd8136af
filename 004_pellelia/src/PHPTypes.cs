/// <summary>
/// The tasks of the cloud node's PHP API (the "task" of a CN_AsyncOperations request and the
/// "type" of its reply).
/// </summary>
public enum AlririoCloudTask
{
    PROVISION = 1,
    USAGE_REPORT = 2,
    FACTORY_RESET = 3,
    UPDATE_INSTALL = 4,
    SHARE_FEEDBACK = 17
}

/// <summary>
/// The return_code a PHP reply carries.
/// </summary>
public enum PHP_RESPONSE_CODE
{
    PHP_RESPONSE_SUCCESS = 0,
    PHP_RESPONSE_FAIL = 1,
    PHP_RESPONSE_TIMEOUT = 2,
    PHP_RESPONSE_OVERRIDE = 3,
    PHP_RESPONSE_SYSTEM_ERROR = 4,
    PHP_RESPONSE_JSON_ERROR = 5,
    PHP_RESPONSE_UNDEFINE = 6
}

/// <summary>
/// The return_code CN_AsyncOperations itself puts into a reply: success as the server says it,
/// and the client-side failures below zero.
/// </summary>
public enum Return
{
    SUCCESSFUL = PHP_RESPONSE_CODE.PHP_RESPONSE_SUCCESS,
    WEB_REQUEST = -1,
    LIBRARY_ERROR = -2,
    NO_RETURN_CODE = -3
}
