/*
 * Builds the result of a catalog source item search, starting from an empty status and the
 * request's source code and date range. AppendError turns a pipe-separated template of the form
 * code|detail|status message into that status, filling {name} placeholders from a dictionary. The
 * static helpers work on strings alone: one tests for an http or https scheme, one inserts a
 * suffix before an image's extension, and one builds a query string from an image name and its
 * dimensions.
 */
using Obvifen.MMS.Entities.Catalog;
using Obvifen.MMS.Entities.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace TorleFen.Utilities
{
    public class GetItemsBySourceCodeHelper : TorleFen.Utilities.IErrorHandler
    {
        private CatalogSourceItemSearchResult _response;

        public CatalogSourceItemSearchResult Response
        {
            get { return _response; }
            set { _response = value; }
        }

        public GetItemsBySourceCodeHelper()
        {
            this.Initialize(null);
        }

        /// <summary>
        /// Replaces Response with a fresh result, so calling it again drops any status set by an
        /// earlier AppendError. With a null request, the search keys stay unset.
        /// </summary>
        public void Initialize(CatalogSourceItemSearchOptions request)
        {
            Response = new CatalogSourceItemSearchResult();
            Response.status = new ServiceStatus();

            if (request != null)
            {
                Response.sourceCode = request.sourceCode;
                Response.startDate = request.startDate;
                Response.endDate = request.endDate;
            }
        }

        /// <summary>
        /// Example: "404|Item {id} missing|Not found" with id mapped to "7" gives StatusCode 404,
        /// detail "Item 7 missing" and StatusMessage "Not found". A first part that is not an
        /// integer gives 0.
        /// </summary>
        public void AppendError(string errorMessage, Dictionary<string, string> parameters)
        {
            int statusCode = 0;
            string content = string.Empty;
            string[] msgBuilderArray = errorMessage.Split('|');

            if (msgBuilderArray.Length > 0)
            {
                Response.status.StatusCode = int.TryParse(msgBuilderArray[0], out statusCode) ? statusCode : 0;
                content = msgBuilderArray[1];

                // Keys are matched with their braces, so "{id}" needs the key "id" and a bare "id"
                // elsewhere in the text stays. Braces left over are stripped after the loop.
                foreach (KeyValuePair<string, string> pair in parameters)
                {
                    content = content.Replace(string.Format("{{{0}}}", pair.Key), pair.Value);
                }
                content = content.Replace("{", "");
                content = content.Replace("}", "");

                // A new collection is made on each call, so only the latest error's detail is
                // kept.
                Response.status.DetailedMessage = new Collection<string>();
                Response.status.DetailedMessage.Add(content);
                Response.status.StatusMessage = msgBuilderArray[2];
            }
        }

        public static bool IsURL(string inputString)
        {
            bool isURL = false;
            try
            {
                if (inputString.Contains("http:") || inputString.Contains("https:"))
                    isURL = true;
            }
            catch
            {
                throw;
            }

            return isURL;
        }

        public static string ParseOutImageName(string fullImageName, string suffix) 
        {
            string imageName = "";

            try
            {
                string[] imgArray = fullImageName.Split('.');

                if (imgArray.Length >= 2)
                {
                    // "a.b.png" with suffix "_t" gives "a_t.png": the first segment and the last
                    // extension are kept and any middle segments are dropped. A name without a dot
                    // comes back unchanged.
                    imageName = imgArray[0] + suffix + "." + imgArray[imgArray.Length - 1];
                }
                else
                {
                    imageName = fullImageName;
                }
            }
            catch
            {
                throw;
            }

            return imageName;
        }

        public static string ParseOutImageSpecs(string fullImageName, IDictionary<string, string> dimensions, string imageType)
        {
            string imageSpecs = "";

            try
            {
                string[] imgArray = fullImageName.Split('.');

                if (imgArray.Length >= 0)
                {
                    // With "shoe.jpg" and imageType "thumbnail", the keys read are
                    // thumbnailImageWidth and thumbnailImageHeight, giving
                    // "item=shoe&width=W&height=H". A missing key throws KeyNotFoundException, and
                    // the values are not URL-encoded.
                    imageSpecs = string.Format("item={0}&width={1}&height={2}", imgArray[0], dimensions[imageType + "ImageWidth"], dimensions[imageType + "ImageHeight"]);
                }
                else
                {
                    imageSpecs = null;
                }
            }
            catch
            {
                throw;
            }

            return imageSpecs;
        }
    }
}
