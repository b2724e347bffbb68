/*
 * Passes calls through to shared singleton objects: device settings queries, the protocol layer
 * for the firmware version and frame get/set, lighting for effects, and the main page for the sync
 * mask and language. GetFwInfo loads the protocol DLL first and returns null if that load fails.
 */
using System;
using ElteVex;

namespace MousePad_DALLATEC
{
	public class UniversalInterface
	{
		public void LoadSetting()
		{
			DeviceInfo.getInstance().Query();
		}

		public ElteVex.FwInfo GetFwInfo()
		{
			ElteVex.FwInfo FwInfo = new ElteVex.FwInfo();

			// Each array holds one entry, and that entry is filled only after the DLL load
			// succeeds.
			FwInfo.COMMAND_LINE = new string[1];
			FwInfo.DISPLAY_NAME = new string[1];
			FwInfo.VERSION = new string[1];

			bool bLoadDllResult = Protocol.getInstance().LoadDll();

			if (!bLoadDllResult)
			{
				return null;
			}
			FwInfo.COMMAND_LINE[0] = "-s";
			FwInfo.DISPLAY_NAME[0] = "Firmware Version";
			FwInfo.VERSION[0] = Protocol.getInstance().GetVersion();

			return FwInfo;
		}

		public void SetEffect(int iEffectIndex, int iColorR, int iColorG, int iColorB)
		{
			Lighting.getInstance().SyncEffectStart(iEffectIndex, iColorR, iColorG, iColorB);
		}

		/// <summary>
		/// The protocol keeps a single frame value, so iSyncEffectId has no effect on the result.
		/// </summary>
		public int GetFrame(int iSyncEffectId)
		{
		    return Protocol.getInstance().GetFrame();
		}

		public void SetFrame(int iSyncEffectId, int iFrame)
		{
			Protocol.getInstance().SetFrame(iFrame);
		}

		public void EnterSyncMode()
		{
			MainPage.getInstance().ShowSyncMask();
		}

		public void LeaveSyncMode()
		{
			MainPage.getInstance().HideSyncMask();
		}

		public void EnableStatsMode()
		{

		}

		public void DisableStatsMode()
		{

		}

		public int[,] GetKeyStats()
		{
			// The result is always one row of three zeros.
			int[,] updatedKeyArray = new int[1, 3];
			updatedKeyArray[0, 0] = 0;
			updatedKeyArray[0, 1] = 0;
			updatedKeyArray[0, 2] = 0;

			return updatedKeyArray;
		}

		public void ChangeLanguage(int iLanguageCode)
		{
			MainPage.getInstance().LoadMultiLanguages(iLanguageCode);
		}

		public void LoadMacroSetting()
		{
		}

	}
}
