/*
 * Deserialization target for the last-position reply. It holds a query time and a list of records.
 * Each record carries a device's times, position, fuel, sensor, status and alarm readings.
 * Json.NET binds each property by its JsonProperty key. The DisplayName attributes give Chinese
 * captions. A property whose key is absent keeps its type's default value.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace VelraTro.Security.Hardware.MiniGps.Response
{
    public class LastPositionResponse : BaseResponse
    {
        /// <summary>
        /// Shares its JSON key and long type with LastPositionRequest.LastQueryPositionTime.
        /// </summary>
        [JsonProperty("lastquerypositiontime")]
        public long LastQueryPositionTime { get; set; }

        /// <summary>
        /// Stays null, not empty, when the reply has no "records" key, so code that enumerates it
        /// must handle null.
        /// </summary>
        [JsonProperty("records")]
        public IEnumerable<Record> Records { get; set; }

        /// <summary>
        /// A missing key leaves 0 for numbers and DateTime.MinValue for times, so a zero reading
        /// and an absent one look the same.
        /// </summary>
        public class Record
        {
            /// <summary>
            /// Holds the device serial number from the "deviceid" key. Records are matched to
            /// LastPositionRequest.DeviceIds through this property, not one named DeviceId.
            /// </summary>
            [System.ComponentModel.DisplayName("设备序列号")]
            [JsonProperty("deviceid")]
            public virtual String Channel { get; set; }

            /// <summary>
            /// According to the captions, the four times are: when the device reported, when the
            /// data reached the server, when the combined position was updated, and when the last
            /// fix was taken.
            /// </summary>
            [System.ComponentModel.DisplayName("gps设备上报的时间")]
            [JsonProperty("devicetime")]
            public virtual DateTime DeviceTime { get; set; }

            [System.ComponentModel.DisplayName("到达服务器时间")]
            [JsonProperty("arrivedtime")]
            public virtual DateTime ArrivedTime { get; set; }

            [System.ComponentModel.DisplayName("综合计算后位置更新时间")]
            [JsonProperty("updatetime")]
            public virtual DateTime UpdateTime { get; set; }

            [System.ComponentModel.DisplayName("最后位置定位时间")]
            [JsonProperty("validpoistiontime")]
            public virtual DateTime ValidPoistionTime { get; set; }

            /// <summary>
            /// Latitude and longitude are decimal, so the server's decimal digits are kept without
            /// binary rounding.
            /// </summary>
            [System.ComponentModel.DisplayName("计算出来的纬度")]
            [JsonProperty("callat")]
            public virtual decimal CalLat { get; set; }

            [System.ComponentModel.DisplayName("计算出来的经度")]
            [JsonProperty("callon")]
            public virtual decimal CalLon { get; set; }

            [System.ComponentModel.DisplayName("高度")]
            [JsonProperty("altitude")]
            public virtual decimal Altitude { get; set; }

            [System.ComponentModel.DisplayName("定位精度")]
            [JsonProperty("radius")]
            public virtual decimal Radius { get; set; }

            [System.ComponentModel.DisplayName("速度")]
            [JsonProperty("speed")]
            public virtual decimal Speed { get; set; }

            /// <summary>
            /// Course is a plain int. No range is checked here, so values arrive as the server
            /// sends them.
            /// </summary>
            [System.ComponentModel.DisplayName("方向")]
            [JsonProperty("course")]
            public virtual int Course { get; set; }

            /// <summary>
            /// The caption gives this in metres, so 12345.6 is about 12.3 km.
            /// </summary>
            [System.ComponentModel.DisplayName("总里程米")]
            [JsonProperty("totaldistance")]
            public virtual decimal TotalDistance { get; set; }

            /// <summary>
            /// 总油量
            /// </summary>
            [System.ComponentModel.DisplayName("总油量")]
            [JsonProperty("totaloil")]
            public virtual decimal TotalOil { get; set; }

            /// <summary>
            /// 总非行驶油耗
            /// </summary>
            [System.ComponentModel.DisplayName("总非行驶油耗")]
            [JsonProperty("totalnotrunningad")]
            public virtual decimal TotalNotRunningad { get; set; }

            /// <summary>
            /// 分开统计的时候第1个油箱
            /// </summary>
            [System.ComponentModel.DisplayName("分开统计的时候第1个油箱")]
            [JsonProperty("masteroil")]
            public virtual decimal MasterOil { get; set; }

            /// <summary>
            /// 分开统计的时候第2个油箱
            /// </summary>
            [System.ComponentModel.DisplayName("分开统计的时候第2个油箱")]
            [JsonProperty("auxoil")]
            public virtual decimal AuxOil { get; set; }

            /// <summary>
            /// 分开统计的时候第3个油箱
            /// </summary>
            [System.ComponentModel.DisplayName("分开统计的时候第3个油箱")]
            [JsonProperty("thirdoil")]
            public virtual decimal ThirdOil { get; set; }

            /// <summary>
            /// 分开统计的时候第4个油箱
            /// </summary>
            [System.ComponentModel.DisplayName("分开统计的时候第4个油箱")]
            [JsonProperty("fourthoil")]
            public virtual decimal FourthOil { get; set; }

            /// <summary>
            /// The keys srcad0 to srcad3 bind to the fuel analog readings captioned 1 to 4, so
            /// "srcad0" is reading 1.
            /// </summary>
            [System.ComponentModel.DisplayName("油量模拟量1")]
            [JsonProperty("srcad0")]
            public virtual int Srcad0 { get; set; }

            [System.ComponentModel.DisplayName("油量模拟量2")]
            [JsonProperty("srcad1")]
            public virtual int Srcad1 { get; set; }

            [System.ComponentModel.DisplayName("油量模拟量3")]
            [JsonProperty("srcad2")]
            public virtual int Srcad2 { get; set; }

            [System.ComponentModel.DisplayName("油量模拟量4")]
            [JsonProperty("srcad3")]
            public virtual int Srcad3 { get; set; }

            /// <summary>
            /// 对应部标的状态位
            /// </summary>
            [System.ComponentModel.DisplayName("对应部标状态值")]
            [JsonProperty("status")]
            public virtual Int64 Status { get; set; }

            /// <summary>
            /// 对应部标状态描述
            /// </summary>
            [System.ComponentModel.DisplayName("对应部标状态文字描述")]
            [JsonProperty("strstatus")]
            public virtual String StrStatus { get; set; }

            /// <summary>
            /// 对应部标状态描述
            /// </summary>
            [System.ComponentModel.DisplayName("对应部标状态英文文字描述")]
            [JsonProperty("strstatusen")]
            public virtual String StrStatusEN { get; set; }

            /// <summary>
            /// Raw alarm value. Its Chinese and English text come in StrAlarm and StrAlarmEN, and
            /// the English text binds the key "stralarmsen".
            /// </summary>
            [System.ComponentModel.DisplayName("对应部标报警值")]
            [JsonProperty("alarm")]
            public virtual Int64 Alarm { get; set; }

            /// <summary>
            /// 对应部标报警描述
            /// </summary>
            [System.ComponentModel.DisplayName("对应部标报警文字描述")]
            [JsonProperty("stralarm")]
            public virtual String StrAlarm { get; set; }

            /// <summary>
            /// 对应部标报警描述
            /// </summary>
            [System.ComponentModel.DisplayName("对应部标报警英文文字描述")]
            [JsonProperty("stralarmsen")]
            public virtual String StrAlarmEN { get; set; }

            /// <summary>
            /// Raw video alarm value. Its text comes in StrVideoAlarm and StrVideoAlarmEN.
            /// </summary>
            [System.ComponentModel.DisplayName("对应部标视频报警值")]
            [JsonProperty("videoalarm")]
            public virtual Int64 VideoAlarm { get; set; }


            /// <summary>
            /// 对应部标视频报警描述
            /// </summary>
            [System.ComponentModel.DisplayName("对应部标视频报警文字描述")]
            [JsonProperty("strvideoalarm")]
            public virtual String StrVideoAlarm { get; set; }

            /// <summary>
            /// 对应部标视频报警描述
            /// </summary>
            [System.ComponentModel.DisplayName("对应部标视频报警英文文字描述")]
            [JsonProperty("strvideoalarmen")]
            public virtual String StrVideoAlarmEN { get; set; }



            /// <summary>
            /// The four video states are kept as raw Int64 values. They are not decoded here.
            /// </summary>
            [System.ComponentModel.DisplayName("视频信号丢失状态")]
            [JsonProperty("videosignalloststatus")]
            public virtual Int64 VideoSignalLostStatus { get; set; }

            [System.ComponentModel.DisplayName("视频遮挡状态")]
            [JsonProperty("videosignalcoverstatus")]
            public virtual Int64 VideoSignalCoverStatus { get; set; }

            [System.ComponentModel.DisplayName("视频异常驾驶行为状态")]
            [JsonProperty("videobehavior")]
            public virtual Int64 VideoBehavior { get; set; }

            [System.ComponentModel.DisplayName("视频疲劳程度")]
            [JsonProperty("videofatiguedegree")]
            public virtual Int64 VideoFatigueDegree { get; set; }

            /// <summary>
            /// The source of the positioning type is kept as the server's text.
            /// </summary>
            [System.ComponentModel.DisplayName("位置信息来源定位类型")]
            [JsonProperty("gotsrc")]
            public virtual String Gotsrc { get; set; }

            /// <summary>
            /// Signal strength from the base station.
            /// </summary>
            [System.ComponentModel.DisplayName("基站信号强度")]
            [JsonProperty("rxlevel")]
            public virtual int RxLevel { get; set; }

            /// <summary>
            /// Count of valid GPS, as the caption states.
            /// </summary>
            [System.ComponentModel.DisplayName("gps有效数")]
            [JsonProperty("gpsvalidnum")]
            public virtual int GpsValidNum { get; set; }

            /// <summary>
            /// External voltage, then voltage and battery percentage below, all kept as decimal
            /// readings.
            /// </summary>
            [System.ComponentModel.DisplayName("外部电压")]
            [JsonProperty("exvoltage")]
            public virtual decimal ExVoltage { get; set; }

            [System.ComponentModel.DisplayName("电压")]
            [JsonProperty("voltagev")]
            public virtual decimal Voltagev { get; set; }

            [System.ComponentModel.DisplayName("电量百分比")]
            [JsonProperty("voltagepercent")]
            public virtual decimal VoltagePercent { get; set; }

            /// <summary>
            /// An int, not a bool, so whatever integer the server sends passes through unchanged.
            /// </summary>
            [System.ComponentModel.DisplayName("是否移动")]
            [JsonProperty("moving")]
            public virtual int Moving { get; set; }

            /// <summary>
            /// 最后停留的纬度
            /// </summary>
            [System.ComponentModel.DisplayName("最后停留的纬度")]
            [JsonProperty("parklat")]
            public virtual decimal ParkLat { get; set; }

            /// <summary>
            /// 最后停留的经度
            /// </summary>
            [System.ComponentModel.DisplayName("最后停留的纬度")]
            [JsonProperty("parklon")]
            public virtual decimal ParkLon { get; set; }

            /// <summary>
            /// 最后停留时间
            /// </summary>
            [System.ComponentModel.DisplayName("最后停留时间")]
            [JsonProperty("parktime")]
            public virtual DateTime ParkTime { get; set; }

            /// <summary>
            /// How long the device stayed parked. The unit is not stated in the code.
            /// </summary>
            [System.ComponentModel.DisplayName("停留了多久")]
            [JsonProperty("parkduration")]
            public virtual decimal ParkDuration { get; set; }

            /// <summary>
            /// 温度1
            /// </summary>
            [System.ComponentModel.DisplayName("温度1")]
            [JsonProperty("temp1")]
            public virtual decimal Temp1 { get; set; }

            /// <summary>
            /// 温度2
            /// </summary>
            [System.ComponentModel.DisplayName("温度2")]
            [JsonProperty("temp2")]
            public virtual decimal Temp2 { get; set; }

            /// <summary>
            /// 温度3
            /// </summary>
            [System.ComponentModel.DisplayName("温度3")]
            [JsonProperty("temp3")]
            public virtual decimal Temp3 { get; set; }

            /// <summary>
            /// 温度4
            /// </summary>
            [System.ComponentModel.DisplayName("温度4")]
            [JsonProperty("temp4")]
            public virtual decimal Temp4 { get; set; }

            /// <summary>
            /// 湿度1
            /// </summary>
            [System.ComponentModel.DisplayName("湿度1")]
            [JsonProperty("humi1")]
            public virtual decimal Humi1 { get; set; }

            /// <summary>
            /// 湿度2
            /// </summary>
            [System.ComponentModel.DisplayName("湿度2")]
            [JsonProperty("humi2")]
            public virtual decimal Humi2 { get; set; }

            /// <summary>
            /// Raw IO status value, kept as an int.
            /// </summary>
            [System.ComponentModel.DisplayName("IO 状态位")]
            [JsonProperty("iostatus")]
            public virtual int IOStatus { get; set; }

            /// <summary>
            /// 1代表正在超速 2 代表未超速状态
            /// </summary>
            [System.ComponentModel.DisplayName("1代表正在超速 2代表未超速状态")]
            [JsonProperty("currentoverspeedstate")]
            public virtual int CurrentOverSpeedState { get; set; }

            /// <summary>
            /// Forward or reverse rotation state, as a raw int.
            /// </summary>
            [System.ComponentModel.DisplayName("正反转")]
            [JsonProperty("rotatestatus")]
            public virtual int RotateStatus { get; set; }

            /// <summary>
            /// Load state as an int, with the weight value and the raw load analog reading in the
            /// next two properties.
            /// </summary>
            [System.ComponentModel.DisplayName("载重状态")]
            [JsonProperty("loadstatus")]
            public virtual int LoadStatus { get; set; }

            [System.ComponentModel.DisplayName("载重状态")]
            [JsonProperty("weight")]
            public virtual decimal Weight { get; set; }

            [System.ComponentModel.DisplayName("载重")]
            [JsonProperty("srcweightad0")]
            public virtual int SrcWeightAd0 { get; set; }

            /// <summary>
            /// The type of report, as a raw int.
            /// </summary>
            [System.ComponentModel.DisplayName("上报类型")]
            [JsonProperty("reportmode")]
            public virtual int ReportMode { get; set; }

        }
    }
}
