// Stand-in for the Tencent Bugly Unity plugin (LogSeverity): the log level from which logs are reported.
public enum LogSeverity
{
	LogError
}
