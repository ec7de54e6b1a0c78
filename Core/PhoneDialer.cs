/*
 * Opens a phone number through the platform by building a tel: URI from only the digits of the
 * input.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace Core {
    public static class PhoneDialer {
        public static void Dial(string phone) {
            // A null or empty input does nothing. No URI is opened and no exception is thrown.
            if (!String.IsNullOrEmpty(phone)) {
                // Every non-digit is dropped, including a leading plus, spaces and brackets. For
                // example, "(012) 34-56" becomes "tel:0123456". An input with no digits still
                // opens the bare "tel:".
                Device.OpenUri(new Uri("tel:" + String.Join("", phone.ToCharArray().Where(char.IsDigit))));
            }
        }
    }
}
