/*
 * Turns numeric error codes into ready-to-show message objects by looking them up in an
 * error-message table that is loaded from a localized XML template. GetErrorMessage asks
 * GetErrorMessageDataSet for the table, which loads it once into a static field and returns the
 * cached copy after that. OnLanguageChange drops that cache, so the next lookup reloads the
 * template in the current language. Rows supply the text, title, caption, help link, checkbox text
 * and a button-type name, and the literal "(Empty)" stands for a missing value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Ralvobex.ContentSharing.Localization;
using System.IO;
using Sylelor.ContentSharing.Common.Dataset;
using Sylelor.ContentSharing.Common.Objects;

namespace Sylelor.ContentSharing.Common
{
    public class ErrorMessages
    {
        /// <summary>
        /// GetErrorMessage matches these members by name against the ButtonType column text; their
        /// numeric values play no part in that mapping.
        /// </summary>
        public enum ZpMessageBoxButtons
        {
            YesNoCancel = 0,
            YesNo = 1,
            OkCancel = 2,
            OK = 3,
            DeleteCancel = 4,
            OkClose = 5,
            RepairCancel = 6,
            OverwriteCancel = 7
        }

        /// <summary>
        /// Error codes of the program itself, as they stand in the error-message table.
        /// </summary>
        public class SystemErrID
        {
            /// <summary>
            /// Passed to GetErrorMessage as the code to look up in the table.
            /// </summary>
            public const int LocalDBMissing = 1;
        }

        #region Private Variables

        /// <summary>
        /// Cached error-message table shared by all callers; null means it is not loaded yet or was
        /// dropped by OnLanguageChange.
        /// </summary>
        private static Dataset.ZaprErrorMessage _DsZaprErrorMessage;

        #endregion

        #region Public Methods
        /// <summary>
        /// Disposes and clears the cached table without reloading it; the reload happens on the
        /// next GetErrorMessage call. When nothing is cached, the call does nothing.
        /// </summary>
        public static void OnLanguageChange()
        {
            if (_DsZaprErrorMessage != null)
            {
                _DsZaprErrorMessage.Dispose();
                _DsZaprErrorMessage = null;
            }
        }

        /// <summary>
        /// This function gets the Error messages from the error message table where
        /// the Error code is the only input parameter
        /// </summary>
        /// <param name="errorCode">integer</param>
        /// <returns></returns>
        public static ObjectErrorMessage GetErrorMessage(int errorCode)
        {
            Dataset.ZaprErrorMessage.ZaprErrorMessagesRow row = null;
            ObjectErrorMessage objErrorMessage = null;

            // Loads the table on first use; the lookup below gets the same cached instance.
            GetErrorMessageDataSet();

            try
            {
                objErrorMessage = new ObjectErrorMessage();

                //Get ErrorMessage
                row = GetErrorMessageDataSet().ZaprErrorMessages.FindByErrorCode(errorCode);

                if (row != null)
                {
                    // Stored text marks line breaks with the two characters backslash and n, which
                    // become the platform newline here, so "Line1\nLine2" shows as two lines.
                    objErrorMessage.ErrorText = row.MessageText.Replace(@"\n", new StringWriter().NewLine);
                    // Title falls back to a localized default when it is null or the "(Empty)"
                    // marker; Caption and CheckBoxMessage below test only for the marker.
                    if (row.Titile == null || row.Titile == "(Empty)")
                    {
                        objErrorMessage.Title = local.getString("Form", "ErrorMsg_Text_Default");
                    }
                    else
                    {
                        objErrorMessage.Title = row.Titile;
                    }
                    objErrorMessage.HelpLink = row.HelpLink;
                    if (row.Caption == "(Empty)")
                    {
                        objErrorMessage.Caption = local.getString("Form", "ErrorMsg_Title_Default");
                    }
                    else
                    {
                        objErrorMessage.Caption = row.Caption;
                    }
                    if (row.CheckBoxMessage == "(Empty)")
                    {
                        objErrorMessage.CheckBoxMessage = "";
                    }
                    else
                    {
                        objErrorMessage.CheckBoxMessage = row.CheckBoxMessage;
                    }

                    // Both sides are lowercased, so "okcancel", "OkCancel" and "OKCANCEL" all map
                    // to OkCancel; text that names no member falls through to OK.
                    if (row.ButtonType.ToLower() == (ZpMessageBoxButtons.YesNo).ToString().ToLower())
                    {
                        objErrorMessage.ButtonType = ZpMessageBoxButtons.YesNo;
                    }
                    else if (row.ButtonType.ToLower() == (ZpMessageBoxButtons.OK).ToString().ToLower())
                    {
                        objErrorMessage.ButtonType = ZpMessageBoxButtons.OK;
                    }
                    else if (row.ButtonType.ToLower() == (ZpMessageBoxButtons.OkCancel).ToString().ToLower())
                    {
                        objErrorMessage.ButtonType = ZpMessageBoxButtons.OkCancel;
                    }
                    else if (row.ButtonType.ToLower() == (ZpMessageBoxButtons.YesNoCancel).ToString().ToLower())
                    {
                        objErrorMessage.ButtonType = ZpMessageBoxButtons.YesNoCancel;
                    }
                    else if (row.ButtonType.ToLower() == (ZpMessageBoxButtons.DeleteCancel).ToString().ToLower())
                    {
                        objErrorMessage.ButtonType = ZpMessageBoxButtons.DeleteCancel;
                    }
                    else if (row.ButtonType.ToLower() == (ZpMessageBoxButtons.OkClose).ToString().ToLower())
                    {
                        objErrorMessage.ButtonType = ZpMessageBoxButtons.OkClose;
                    }
                    else if (row.ButtonType.ToLower() == (ZpMessageBoxButtons.RepairCancel).ToString().ToLower())
                    {
                        objErrorMessage.ButtonType = ZpMessageBoxButtons.RepairCancel;
                    }
                    else if (row.ButtonType.ToLower() == (ZpMessageBoxButtons.OverwriteCancel).ToString().ToLower())
                    {
                        objErrorMessage.ButtonType = ZpMessageBoxButtons.OverwriteCancel;
                    }
                    else
                    {
                        objErrorMessage.ButtonType = ZpMessageBoxButtons.OK;
                    }
                }
                else
                {
                    // No row matches the code, so a generic localized message is built with an OK
                    // button and a help link made by appending "/help.aspx" to the localized web
                    // root URL.
                    objErrorMessage.ButtonType = ZpMessageBoxButtons.OK;
                    objErrorMessage.Title = local.getString("Form", "ErrorMsg_Title_Default");
                    objErrorMessage.ErrorText = local.getString("Form", "ErrorMsg_Text_Default");
                    objErrorMessage.HelpLink = local.getString("Url", "WebRoot_Local") + "/help.aspx";
                    objErrorMessage.CheckBoxMessage = "";
                }


            }
            catch (Exception ex)
            {
                // Any exception in the lookup or mapping is logged, and the caller gets null
                // instead of a partly filled object, so callers must handle a null result.
                objErrorMessage = null;
                TraceLog.WriteToTrace("ErrorMessages-GetErrorMessage: " + ex.Message);
            }

            return objErrorMessage;

        }

        /// <summary>
        /// On the first call this sets up the typed dataset and then reads the XML text returned by
        /// local.getTemplate("ErrorMessage", null). If reading fails, the error is logged, but the
        /// dataset is still cached and returned, so lookups find no rows and get the generic
        /// message until OnLanguageChange clears the cache.
        /// </summary>
        private static ZaprErrorMessage GetErrorMessageDataSet()
        {
            if (_DsZaprErrorMessage == null)
            {
                StringReader templateStream = null;
                _DsZaprErrorMessage = new ZaprErrorMessage();
                try
                {
                    _DsZaprErrorMessage.BeginInit();
                    _DsZaprErrorMessage.DataSetName = "ZaprErrorMessage";
                    // IncludeSchema makes any later serialization of this dataset carry its full
                    // schema.
                    _DsZaprErrorMessage.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
                    _DsZaprErrorMessage.EndInit();

                    templateStream = new StringReader(local.getTemplate("ErrorMessage", null));
                    _DsZaprErrorMessage.ReadXml(templateStream);
                    templateStream.Dispose();
                }
                catch (Exception ex)
                {
                    TraceLog.WriteToTrace("ErrorMessages-GetErrorMessageDataSet: " + ex.Message);
                }
                finally
                {
                    if (templateStream != null)
                    {
                        templateStream.Close();
                        templateStream.Dispose();
                    }
                }
            }

            return _DsZaprErrorMessage;
        }

        #endregion

    }
}
