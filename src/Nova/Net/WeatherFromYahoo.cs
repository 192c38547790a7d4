// Stand-in for the online weather service's client (Yahoo weather): the program gives it the
// weather names and icons of the current language, which the weather media show. There is no
// online service here: the table is kept.
using System.Collections.Generic;

namespace Nova.Net
{
    public static class WeatherFromYahoo
    {
        /// <summary>
        /// The weather names and icons of the current language, by weather code.
        /// </summary>
        public static Dictionary<int, CustomWeather> WeatherInfoDic { get; set; }
    }
}
