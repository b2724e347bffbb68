using System.Windows.Controls.Primitives;
namespace PRIVALIO {
    // 키 할당 변수 초기화
	public class KeyAssignment {

		#region //Singleton pattern
		private static KeyAssignment m_instance = null;
		public static KeyAssignment getInstance() {
			if (m_instance == null)
				m_instance = new KeyAssignment();
			return m_instance;
		}
		#endregion //Singleton pattern

		// 키보드 크기
		private const int COL = 16;
		private const int ROW = 8;

		public int[,] iDefault = new int[COL, ROW];  // 초기값
		public string[,] strKbFunc = new string[COL, ROW];  // 키보드 기능 설명
		public int[,] iKbFuncKeyCode = new int[COL, ROW];  // 키보드 기능 키코드
		public int[,] iMsFunc = new int[COL, ROW];  // 마우스 기능 설명
		public int[,] iMsFuncKeyCode = new int[COL, ROW];  // 마우스 기능 키코드	
		public int[,] iAssignedMacro = new int[COL, ROW];  // 할당된 매크로 키코드
		public string[,] strAssignedMacroName = new string[COL, ROW];  // 할당된 매크로 설명
		public int[,] iLaunch = new int[COL, ROW];  // 프로그램 실행 키코드
		public string[,] strLaunchProgram = new string[COL, ROW];  // 프로그램명(exe)
		public string[,] strLaunchWebsite = new string[COL, ROW];  // 웹사이트(url)
		public int[,] iMultimedia = new int[COL, ROW];  // 멀티미디어 설명
		public int[,] iMultimediaKeyCode = new int[COL, ROW];  // 멀티미디어 기능 키코드
		public int[,] iWindowsShortcuts = new int[COL, ROW];  // Windows 단축키 설명
		public int[,] iDisable = new int[COL, ROW];  // Disable key 기능
		public int[,] iSelectedMode = new int[COL, ROW];

	}


}
