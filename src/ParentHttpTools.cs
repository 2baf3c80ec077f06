/*
 * Builds request URLs from a base that the environment can override.
 */
using System;

/// <summary>
/// 服务器地址：环境变量PARENT_SERVER_URL，默认本机
/// </summary>
public class ParentHttpTools
{
	public static string baseUrl = Environment.GetEnvironmentVariable ("PARENT_SERVER_URL") ?? "http://127.0.0.1:8090/";

	public static string CalcNormalHeader (string path)
	{
		// Trimming the base's slash keeps exactly one slash before path.
		return baseUrl.TrimEnd ('/') + "/" + path;
	}
}
