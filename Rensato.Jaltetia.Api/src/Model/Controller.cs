using System;


namespace Rensato.Jaltetia.Api.Model
{
    // 컨트롤러
    public class Controller : JaltetiaBase
    {
        public override string Uri
        {
            // Resolves to "system/controllers/".
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        public override string Key
        {
            // The key is the controller id, not internalId.
            get { return id.ToString(); }
        }

        private readonly string RESOURCE_URI = "controllers/";

        public Controller()
        {
            // New controllers default to internal id 1.
            internalId = 1;
        }

        /// <summary>
        /// 컨트롤러 고유번호 입니다.
        /// </summary>
        public int id { get; set; }


        /// <summary>
        /// 컨트롤러 이름입니다.
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 컨트롤러의 설명입니다.
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// Target Of Controller Serial Or Network
        /// </summary>
        public string target { get; set; }

        /// <summary>
        /// Controller 타입
        /// </summary>
        public string model { get; set; }

        /// <summary>
        /// 관제 서버 Site ID
        /// </summary>
        public int siteId { get; set; }

        /// <summary>
        /// 관제서버명이 출력됩니다.
        /// </summary>
        public string siteName { get; set; }
        /// <summary>
        /// IP 주소
        /// </summary>
        public string ipAddress { get; set; }

        /// <summary>
        /// Ip 포트
        /// </summary>
        public int ipPort { get; set; }

        /// <summary>
        /// Mac 주소
        /// </summary>
        public string macAddress { get; set; }

        /// <summary>
        /// Subnet Mask
        /// </summary>
        public string subnetMask { get; set; }

        /// <summary>
        /// gateway
        /// </summary>
        public string gateway { get; set; }

        /// <summary>
        /// user id
        /// </summary>
        public string userId { get; set; }

        /// <summary>
        /// password
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// Encryption
        /// </summary>
        public int encryption { get; set; }

        /// <summary>
        /// Activation State
        /// true 1, false 0
        /// </summary>
        public int active { get; set; }

        /// <summary>
        /// Internal Id
        /// </summary>
        public int internalId { get; set; }

        /// <summary>
        /// RS485 MODE
        /// </summary>
        public int baudRate { get; set; }

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public DeviceType.ControllerType Model
        {
            // Enum.Parse here is case-sensitive and throws if model is null or matches no
            // ControllerType name. Note that the names differ from those in BoardType.
            get { return (DeviceType.ControllerType)Enum.Parse(typeof(DeviceType.ControllerType), model); }
        }
    }
}
