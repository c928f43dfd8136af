/*
 * Delegate types through which asynchronous operations hand their outcome to subscribers: a result
 * string, settings flags, a started process, raw time-zone text, space figures, or nothing at all.
 */
using System;
using System.Diagnostics;

public delegate void AsyncCompleteHandler(String result);
public delegate void RegisterHandler(String result);
public delegate void ResetSettingsHandler(String result, bool enableCameraRoll, bool enableRemoteFile);
public delegate void UpdateLinkedDevicesHandler();
public delegate void CheckIfUserHaveCloudNodeHandler();
public delegate void EnableVirtualDriveHandler(Process process);
public delegate void GetTimeZoneFromXMLHandler(String rawResult);
public delegate void CheckVDSpaceHandler(ulong[] space);
