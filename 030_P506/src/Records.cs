// The mouse's records are the Gladius II family's (021_GladiusIIOriginCOD): the same fields, read by Protocol.
global using DeviceState = GladiusII_Origin_COD.DeviceState;
global using EffectInfo = GladiusII_Origin_COD.EffectInfo;
global using PerformanceInfo = GladiusII_Origin_COD.PerformanceInfo;
global using KeyCode = GladiusII_Origin_COD.KeyCode;
