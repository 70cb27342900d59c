/*
 * Represents a cardholder photo under the operations URI, holding the image as a string, a
 * resolution and the id that also serves as Key. The three constructors set the id alone, the id
 * and image together, or nothing.
 */
namespace Rensato.Jaltetia.Api.Model
{
    using System;

    public class CardHolderPhoto : JaltetiaBase
    {
        // API문서 URI
        private readonly string RESOURCE_URI = "cardholders/photos";

        public CardHolderPhoto(int id)
        {
            this.id = id;
        }

        public CardHolderPhoto(int id, string image)
        {
            this.id = id;
            this.image = image;
        }

        public CardHolderPhoto()
        {
        }

        // API문서 URI
        public override string Uri => OPERATIONS_URI + RESOURCE_URI;

        public string resolution { get; set; }

        public string image { get; set; }

        public int id { get; set; }

        public override string Key => id.ToString();
    }
}
