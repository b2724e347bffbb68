// The mouse's records are the Gladius II family's (021_GladiusIIOriginCOD): the same fields, filled by Protocol.
global using DeviceState = GladiusII_Origin_COD.DeviceState;
global using EffectInfo = GladiusII_Origin_COD.EffectInfo;
global using PerformanceInfo = GladiusII_Origin_COD.PerformanceInfo;
global using CalibrationInfo = GladiusII_Origin_COD.CalibrationInfo;
global using KeyCode = GladiusII_Origin_COD.KeyCode;
global using KeyCount = GladiusII_Origin_COD.KeyCount;
