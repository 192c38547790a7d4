/*
 * Pairs a weather icon with its name in the current language.
 */
using System;

namespace Nova.Net
{
    /// <summary>
    /// 一种天气在当前语言下的名称和图标
    /// </summary>
    [Serializable]
    public class CustomWeather
    {
        public string WeatherIcon { get; set; }

        public string WeatherName { get; set; }
    }
}
