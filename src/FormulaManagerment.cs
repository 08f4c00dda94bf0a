/*
 * Picks a formula by fid: 1 returns arr[0], 2 a capped step value, any other id -1.
 */
using System;

public class FormulaManagerment{
	public static int formula(int fid,int num,int[] arr)
	{
		switch(fid)
		{
		case 1:
			return f1(num,arr[0]);
		case 2:
			return f2(num,arr[0],arr[1],arr[2],arr[3]);
		}
		return -1;
	}
	
	static int f1(int num,int factor)
	{
		return factor;
	}
	
	static int f2(int num,int factor1,int factor2,int factor3,int factor4)
	{
		// For example, num 7 with factors 5, 2, 3 and 10 gives (7/2)*3+5 = 14, which is capped to
		// 10.
		return Math.Min((num/factor2)*factor3+factor1,factor4);
	}
}
