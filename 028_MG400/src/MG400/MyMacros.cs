using System.Collections;

namespace MG400
{
	public struct MyMacros
	{
		//id值(0,1,2,3......)
		public int ID;
		//名称("if")
		public string Name;
		//指向参数个数(用于判断各个宏文件指向)
		public int OFFSet;
		// 线程类型（0 General，1System, 2Bin）
		public int Thread;
		//条件数据列表
		public ArrayList data;
	}
}
