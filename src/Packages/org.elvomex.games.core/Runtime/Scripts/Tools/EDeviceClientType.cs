namespace org.ElvoMex.Tools
{
    // Only stored in GlobalModelFields.ClientCfg.ClientType; no caller names a value.
    public enum EDeviceClientType
    {
    }
}
