/// <summary>
/// Language orders the columns and Places orders the rows of the Texts table, so their order must
/// match it.
/// </summary>
public enum Language { English, Russian, Spanish, French };
public enum Places { One_player, Two_players, Settings, Help, Difficult, Skin, Speed, Vibration, Easy, Medium, Hard, Slow, Fast, Hockey, Football, Cosmos, On, Off, Resume, Exit, Pause, YouWin, BlueWin, YellowWin, Yes, Lost, Go, MaxScore, Start, RateUs, NoThanks, You, No, AvailableNewVersion, DownloadNow, Ok, Later, RedWin, Pool, ExitQuery };
