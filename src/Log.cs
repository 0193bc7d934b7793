/*
 * Wraps one log4net logger in static helpers that write error, info and debug messages, and turns
 * unhandled ASP.NET page or application exceptions into a single error entry. The logger is
 * configured from XML and created the first time Instance is read, and every write goes through
 * it. The error handlers put each extra request detail on its own indented line and swallow any
 * failure, so logging never throws back into the caller.
 */
using System;
using System.Data.Linq;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.UI;
using log4net;

namespace LANVOVEX
{
	internal static class Log
	{
		#region Private members
		/// <summary>
		/// This is the prefix for each extra detail line: a CRLF followed by three spaces, so
		/// details show indented under the message.
		/// </summary>
		private const string lineSeperator = "\r\n   ";
		private const int cFileNotExists = -2147467259;
		private static ILog instance;
		#endregion

		#region Properties
		/// <summary>
		/// The first access reads the log4net XML configuration and caches the logger named "File",
		/// and later accesses reuse that cached logger.
		/// </summary>
		internal static ILog Instance
		{
			get
			{
				if (instance == null)
				{
					log4net.Config.XmlConfigurator.Configure();
					instance = LogManager.GetLogger("File");
				}
				return instance;
			}
		}
		#endregion

		#region Private methods
		private static void AfterWrite()
		{
		}
		#endregion

		#region Internal methods
		internal static void WriteError(object message)
		{
			Instance.Error(message);
			AfterWrite();
		}

		internal static void WriteError(object message, Exception exception)
		{
			Instance.Error(message, exception);
			AfterWrite();
		}

		internal static void WriteInfo(object message)
		{
			Instance.Info(message);
			AfterWrite();
		}

		internal static void WriteDebug(object message)
		{
			Instance.Debug(message);
			AfterWrite();
		}

		/// <summary>
		/// Both parts are written, as two separate entries, only when debug output is enabled.
		/// </summary>
		internal static void WriteDebug(string message1, string message2)
		{
			if (Instance.IsDebugEnabled)
			{
				Instance.Debug(message1);
				Instance.Debug(message2);
				AfterWrite();
			}
		}

		/// <summary>
		/// Extra text is returned only when the error code equals cFileNotExists and a request
		/// exists. The out path starts as an empty string, so it is always assigned. For example,
		/// path "~/a.aspx" with referrer path "/b.aspx" gives two indented lines:
		/// AppRelativeCurrentExecutionFilePath: "~/a.aspx" and AbsolutePath: "/b.aspx".
		/// </summary>
		private static string GetHttpMessage(HttpApplication application, HttpException exception, out string appRelativeCurrentExecutionFilePath)
		{
			string result = "";
			appRelativeCurrentExecutionFilePath = "";
			if (exception.ErrorCode == cFileNotExists)
			{
				if ((application.Context != null) && (application.Context.Request != null))
				{
					HttpRequest request = application.Context.Request;
					if (!String.IsNullOrEmpty(request.AppRelativeCurrentExecutionFilePath))
					{
						appRelativeCurrentExecutionFilePath = request.AppRelativeCurrentExecutionFilePath;
						result = lineSeperator + "AppRelativeCurrentExecutionFilePath: \"" + appRelativeCurrentExecutionFilePath + "\"";
					}
					if ((request.UrlReferrer != null) && (!String.IsNullOrEmpty(request.UrlReferrer.AbsolutePath)))
						result += lineSeperator +  "AbsolutePath: \"" + request.UrlReferrer.AbsolutePath + "\"";
				}
			}
			return result;
		}

		private static void WriteLastError(HttpContext httpContext, object application, Exception exception)
		{
			try
			{
				string message = "";
				if ((exception is HttpException) && (application is HttpApplication))
				{
					string appRelativeCurrentExecutionFilePath;
					HttpException httpException = (HttpException)exception;
					message = GetHttpMessage((HttpApplication)application, httpException, out appRelativeCurrentExecutionFilePath);
					// A request for this one path with the cFileNotExists code is dropped without
					// being logged.
					if ((httpException.ErrorCode == cFileNotExists) && Utils.SameText(appRelativeCurrentExecutionFilePath, "~/IXVALIN/undefined"))
						return;
				}
				if ((httpContext != null) && (httpContext.Request != null) && (httpContext.Request.Url != null))
				{
					message += lineSeperator +  "Url.AbsolutePath: \"" + httpContext.Request.Url.AbsolutePath + "\"";
				}
				WriteError(lineSeperator + exception.ToString() + message);
			}
			catch
			{
			}
		}

		internal static void OnPageError(HttpContext httpContext, Exception exception)
		{
			WriteLastError(httpContext, httpContext.ApplicationInstance, exception);
		}

		/// <summary>
		/// No context is passed here, so the Url.AbsolutePath line is left out, and the sender is
		/// treated as the application.
		/// </summary>
		internal static void OnApplication_Error(object sender, HttpServerUtility server)
		{
			WriteLastError(null, sender, server.GetLastError());
		}
		#endregion

		#region x-log methods
		internal static void LogTemplate(int? templateId, System.Collections.Generic.List<string> keyFileds)
		{
			try
			{
				if (Instance.IsDebugEnabled)
				{
					if (templateId != null)
					{
						string keys = "";
						foreach (string item in keyFileds)
							keys += item + ", ";
						if (keys.Length > 2)
							keys = keys.Substring(0, keys.Length - 2);
						WriteDebug("Template ID: " + templateId.ToString() + " Key Fileds: " + keys);
					}
					else
						WriteDebug("No template");
				}
			}
			catch
			{
			}
		}
		#endregion
	}
}
