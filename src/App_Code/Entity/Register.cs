/*
 * Carries the form fields that Share inserts, with Enterprise Library validation attributes that
 * state which values are acceptable. Each field starts as an empty string, or "0" for Choice, so a
 * property that is never set is empty rather than null.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace BriroLor.Entity
{
    public class Register
    {
        private String _fbid = "";
        private String _name = "";
        private String _phone = "";
        private String _chkConfirm = "";
        private String _address = "";
        private String _cityarea = "";
        private String _city = "";
        private String _choice = "0";

        public String Fbid { get { return _fbid; } set { _fbid = value; } }
        [StringLengthValidator(1, 60, MessageTemplate="請輸入真實姓名")]
        public String Name { get { return _name; } set { _name = value; } }
        /// <summary>
        /// The pattern has no anchors. It matches two to five digits followed by seven to ten more,
        /// which is nine to fifteen digits in a row, or 09 plus eight digits, for example
        /// 0912345678.
        /// </summary>
        [RegexValidator(@"([0-9]{2,5}[0-9]{7,10})|(09[0-9]{8})", MessageTemplate = "請輸入正確的聯絡電話(市話請加入區碼)")] 
        public String Phone { get { return _phone; } set { _phone = value; } }
        [StringLengthValidator(1, 255, MessageTemplate = "請選擇縣市")]
        public String City { get { return _city; } set { _city = value; } }
        [StringLengthValidator(1, 255, MessageTemplate = "請選擇地區")]
        public String CityArea { get { return _cityarea; } set { _cityarea = value; } }
        [StringLengthValidator(1, 255, MessageTemplate="請填寫得獎地址")]
        public String Address { get { return _address; } set { _address = value; } }
        /// <summary>
        /// Accepts a single digit from 0 to 5, so the default "0" already passes.
        /// </summary>
        [RegexValidator(@"([0-5]{1})", MessageTemplate = "請選擇關鍵字")]
        public String Choice { get { return _choice; } set { _choice = value; } }

        /// <summary>
        /// An HTML checkbox posts "on" when it is ticked, so the empty default fails until the user
        /// checks it.
        /// </summary>
        [RegexValidator("on", MessageTemplate = "請輸勾選活動辦法與隱私權聲明")]
        public String ChkConfirm { get { return _chkConfirm; } set { _chkConfirm = value; } }
    }
}
