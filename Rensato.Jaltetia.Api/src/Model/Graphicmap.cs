using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Api.Model
{
    /// <summary>
    /// Floor map with the positions of inputs, outputs, doors, shapes and pictures placed on it.
    /// </summary>
    public class GraphicMap : JaltetiaBase
    {

        private readonly string RESOURCE_URI = "maps/";

        /// <summary>
        /// 생성자
        /// </summary>
        public GraphicMap() : base()
        {
            // Every list starts empty rather than null, so callers can add items or iterate
            // without a null check. A payload that sends null for a list can still replace it.
            inputs = new List<GraphicMapInput>();
            outputs = new List<GraphicMapOutput>();
            doors = new List<GraphicMapDoor>();
            figures = new List<GraphicMapShape>();
            images = new List<GraphicMapPicture>();

        }

        /// <summary>
        /// URI를 얻는다.
        /// </summary>
        public override string Uri
        {
            // Resolves to "system/maps/".
            get { return SYSTEM_URI + RESOURCE_URI; }
        }

        /// <summary>
        /// Map Identifier
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 부모 그래픽 맵 Identifier
        /// </summary>
        public int blfId { get; set; }

        /// <summary>
        /// View Name
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// Company Identifier
        /// </summary>
        public int companyId { get; set; }

        /// <summary>
        /// Map Image
        /// </summary>
        public string mapImage { get; set; }

        /// <summary>
        /// Map Description
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 입력 장치 위치 정보
        /// </summary>
        public List<GraphicMapInput> inputs { get; set; }

        /// <summary>
        /// 출력장치 위치 정보
        /// </summary>
        public List<GraphicMapOutput> outputs { get; set; }
        /// <summary>
        /// 문 위치 정보
        /// </summary>
        public List<GraphicMapDoor> doors { get; set; }

        /// <summary>
        /// Free-drawn shapes on the map, each giving its type, position, size and colours.
        /// </summary>
        public List<GraphicMapShape> figures { get; set; }

        /// <summary>
        /// The images
        /// </summary>
        public List<GraphicMapPicture> images { get; set; }

        /// <summary>
        /// Get the Unique Key
        /// </summary>
        public override string Key
        {
            // The key is the map id alone; blfId plays no part in it.
            get { return id.ToString(); }
        }

    }


    /// <summary>
    /// Position and size of an input on a map. The input is identified by board and input number
    /// together, which matches the "board:id" key of Input.
    /// </summary>
    public class GraphicMapInput
    {
        /// <summary>
        /// Board Identifier
        /// </summary>
        public int boardId { get; set; }
        /// <summary>
        /// Input Identifier
        /// </summary>
        public int inputId { get; set; }
        /// <summary>
        /// Location X
        /// </summary>
        public float locationX { get; set; }
        /// <summary>
        /// Location Y
        /// </summary>
        public float locationY { get; set; }

        /// <summary>
        /// Size of the input on the map, in the same units as its location.
        /// </summary>
        public float width { get; set; }
        public float height { get; set; }
    }

    /// <summary>
    /// Position and size of an output on a map, identified by board and output number together.
    /// </summary>
    public class GraphicMapOutput
    {
        /// <summary>
        /// Board Identifier
        /// </summary>
        public int boardId { get; set; }
        /// <summary>
        /// Output Identifier
        /// </summary>
        public int outputId { get; set; }
        /// <summary>
        /// Location X
        /// </summary>
        public float locationX { get; set; }
        /// <summary>
        /// Location Y
        /// </summary>
        public float locationY { get; set; }

        public float width { get; set; }
        public float height { get; set; }
    }

    /// <summary>
    /// Position and size of a door on a map. A door is identified by its id alone, unlike inputs
    /// and outputs.
    /// </summary>
    public class GraphicMapDoor
    {
        /// <summary>
        /// Door Identifier
        /// </summary>
        public int doorId { get; set; }

        /// <summary>
        /// Location X
        /// </summary>
        public float locationX { get; set; }
        /// <summary>
        /// Location Y
        /// </summary>
        public float locationY { get; set; }

        public float width { get; set; }
        public float height { get; set; }
    }

    /// <summary>
    /// Drawn shape on a map. The colours are kept as plain integers.
    /// </summary>
    public class GraphicMapShape
    {
        public string type { get; set; }
        public float locationX { get; set; }
        public float locationY { get; set; }
        public float width { get; set; }
        public float height { get; set; }
        public int borderColor { get; set; }
        public int foreColor { get; set; }
    }

    /// <summary>
    /// Picture placed on a map; no member is read by the programs.
    /// </summary>
    public class GraphicMapPicture
    {
    }
}
