/*
 * Holds the user-editable weather table and moves it to and from an XML file. Each
 * WeatherSpecificInfo carries a weather number, an icon path and a map from language key to
 * weather name. That map is a SerializableDictionary, which writes itself as key/value element
 * pairs because XmlSerializer cannot handle a plain Dictionary. WeatherInfoList wraps the entries
 * as the root object that XmlSerialize writes to, or reads from, the file named by StrFile.
 * FromLanguageGetCustomerWea turns a loaded list into an index-keyed dictionary of icon and name
 * for the language in its static lang field, so lang must be set before the call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Nova.Net;

namespace GallaRex
{
	#region 存天气、语言、对应天气图片字符链的类
	/// <summary>
	/// 本地天气携带类
	/// </summary>
	public class WeatherSpecificInfo
	{
		private int _weatherNum;

		private string _weatherIcon ;


		/// <summary>
		/// Returns true with the stored name when lang is a key. Otherwise it sets wea to an empty
		/// string and returns false, so callers that ignore the result get "" for a missing
		/// language.
		/// </summary>
		public bool FromLangGetDic( string lang, out string wea )
		{
			//根据语言，从天气信息中，有一个语言集合，存不同语言的天气信息，在该集合中查找相应语言的天气，返回
			if ( AllLangWeatherInfo.ContainsKey( lang ) )
			{
				wea = AllLangWeatherInfo[lang];
				return true;
			}
			wea = "";
			return false;
		}

		/// <summary>
		/// Adds the language if it is absent or overwrites its name. Both branches return true, so
		/// the result never signals failure.
		/// </summary>
		public bool FromLangSetDic( string lang, string wea )
		{
			//根据语言，在天气信息中的语言子集中，存指定天气
			if ( AllLangWeatherInfo.ContainsKey( lang ) )
			{
				AllLangWeatherInfo[lang] = wea;
				return true;
			}
			AllLangWeatherInfo.Add( lang, wea );
			return true;
		}

		/// <summary>
		/// 天气编号
		/// </summary>
		public int WeatherNum
		{
			get { return _weatherNum; }
			set { _weatherNum = value; }
		}

		/// <summary>
		/// 天气图标路径
		/// </summary>
		public string WeatherIcon
		{
			get { return _weatherIcon; }
			set { _weatherIcon = value; }
		}

		/// <summary>
		/// 天气具体信息集合
		/// </summary>
		public SerializableDictionary<string, string> AllLangWeatherInfo = new SerializableDictionary<string, string>();
	}

	/// <summary>
	/// 用于存储列表的实例，用于序列化。
	/// </summary>
	[Serializable]
	public class WeatherInfoList
	{
		public List<WeatherSpecificInfo> WeatherList
		{
			get { return _weatherList; }
			set { _weatherList = value; }
		}

		private List<WeatherSpecificInfo> _weatherList = new List<WeatherSpecificInfo>();
	}
	#endregion

	#region 根据语言从列表里通过key，getvalue得到字符串类
	public class FromLanguageGetCustomerWea
	{
		public static string lang;

        /// <summary>
        /// Dictionary keys are positions in the list (0, 1, 2, ...), not WeatherNum. An entry with
        /// no name for lang gets WeatherName "", because FromLangGetDic sets that when the key is
        /// missing.
        /// </summary>
        public Dictionary<int, CustomWeather> GetCustomersWeatherInfo(WeatherInfoList allLanguageCusWea)
        {
            var newWeatherList = new Dictionary<int, CustomWeather>();

            for (int i = 0; i < allLanguageCusWea.WeatherList.Count; ++i)
            {
                var weaInfo = new CustomWeather();
                string weatherName = "";

                allLanguageCusWea.WeatherList[i].FromLangGetDic(lang, out weatherName);
             
                weaInfo.WeatherIcon = allLanguageCusWea.WeatherList[i].WeatherIcon;
                weaInfo.WeatherName = weatherName;

                newWeatherList.Add(i, weaInfo);
            }

            return newWeatherList;
        }
	} 
	#endregion

	#region 序列化和反序列化
	/// <summary>
	/// 自定义的实现可序列化的字典类
	/// </summary>
	/// <typeparam name="TKey"></typeparam>
	/// <typeparam name="TValue"></typeparam>
	[Serializable]
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
	{
		public SerializableDictionary()
		{
		}

		#region IXmlSerializable Members
		/// <summary>
		/// 序列化成XML文件
		/// </summary>
		/// <param name="write"></param>
		public void WriteXml( System.Xml.XmlWriter write )
		{
			//要序列化的值的类型先来定义一下
			var keySerializer = new XmlSerializer( typeof( TKey ) );
			var valueSerializer = new XmlSerializer( typeof( TValue ) );

			// Writes one SerializableDictionary element per pair, holding a key element and then a
			// value element. Each nested serializer adds its own root named after the type, so a
			// string key is written as <key><string>zh-CN</string></key>.
			foreach ( KeyValuePair<TKey, TValue> kvp in this )
			{
				write.WriteStartElement( "SerializableDictionary" );

				write.WriteStartElement( "key" );
				keySerializer.Serialize( write, kvp.Key );
				write.WriteEndElement();

				write.WriteStartElement( "value" );
				valueSerializer.Serialize( write, kvp.Value );
				write.WriteEndElement();

				write.WriteEndElement();
			}
		}

		/// <summary>
		/// 反序列化XML文件
		/// </summary>
		/// <param name="reader"></param>
		public void ReadXml( System.Xml.XmlReader reader )
		{
			// Steps past the wrapper start element written by the outer serializer. An empty
			// dictionary is written as an empty element, which has no end tag to read.
			bool isEmpty = reader.IsEmptyElement;
			reader.Read();
			if ( isEmpty )
			{
				return;
			}
			var keySerializer = new XmlSerializer( typeof( TKey ) );
			var valueSerializer = new XmlSerializer( typeof( TValue ) );
			// Each pass consumes one SerializableDictionary element in the key-then-value order
			// that WriteXml produces. MoveToContent skips whitespace so the loop stops on the
			// wrapper's end tag, which the final ReadEndElement consumes. A repeated key makes Add
			// throw, which fails the whole deserialization.
			while ( reader.NodeType != System.Xml.XmlNodeType.EndElement )
			{
				reader.ReadStartElement( "SerializableDictionary" );

				reader.ReadStartElement( "key" );
				var key = (TKey)keySerializer.Deserialize( reader );
				reader.ReadEndElement();

				reader.ReadStartElement( "value" );
				var val = (TValue)valueSerializer.Deserialize( reader );
				reader.ReadEndElement();

				reader.ReadEndElement();

				Add( key, val );
				reader.MoveToContent();
			}
			reader.ReadEndElement();
		}

		public XmlSchema GetSchema()
		{
			return null;
		} 
		#endregion
	}

	/// <summary>
	/// 序列化和反序列化控件
	/// </summary>
	public class XmlSerialize
	{
        /// <summary>
        /// 序列化到哪个文件里面
        /// </summary>
        private string _strFile;
        public string StrFile
        {
            get { return _strFile; }
            set { _strFile = value; }
        }

        //序列化; 写不成时返回false
        public bool Serialize( WeatherInfoList weatherList )
        {
            FileStream fs = null;
            // FileMode.Create replaces any existing file. Any exception, such as a missing folder,
            // is caught and reported as false, and the stream is closed if it was opened.
            try
            {
                //把数据表序列化成xml格式文件
                fs = new FileStream( _strFile, FileMode.Create );

                var xmlSerial = new XmlSerializer( typeof( WeatherInfoList ) );
                xmlSerial.Serialize( fs, weatherList );
                fs.Close();
                return true;
            }
            catch
            {
                // The caller is told by false that the write failed.
                if ( fs != null )
                {
                    fs.Close();
                    fs = null;
                }
                return false;
            }
        }

        //反序列化
        public WeatherInfoList DeSerialize()
        {
            //这天气集合的类型就是，一个表格类，里面含行集合和列集合，两个类型都是允许序列化
            WeatherInfoList weatherList = null;

            FileStream fs = null;
            // Returns null when the file is missing, unreadable or not a valid WeatherInfoList
            // document, because every exception is swallowed. Callers must handle null.
            try
            {
                fs = new FileStream( _strFile, FileMode.Open );
                var xmlSerial = new XmlSerializer( typeof( WeatherInfoList ) );
                weatherList = (WeatherInfoList)xmlSerial.Deserialize( fs );

                fs.Close();
            }
            catch
            {
                if ( fs != null )
                {
                    fs.Close();
                    fs = null;
                }
            }

            return weatherList;
        }
    }
	#endregion
}
