using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Exceptions
{
    /// <summary>
    /// Chyba procedury.
    /// </summary>
    [MessageClassType(WSMessageClassTypeEnum.ApplicationError)]
    public class WSApplicationError : IGenerateFieldInterface
    {
        /// <summary>
        /// ErrGeneralException
        /// </summary>
        [MessageTypeClient(false)]
        public const string ErrGeneralException = "Všeobecná chyba systemu. Kontaktujte administrátora alebo skúste zopakovať vašu poslednú operáciu.";

        /// <summary>
        /// ErrStaleUpdate
        /// </summary>
        public const string ErrStaleUpdate = @"Údaje boli zmenené iným používateľom. Zavrite formulár alebo aktualizujte údaje a zopakujte prosím vašu poslednú operáciu.";

        /// <summary>
        /// Dátumová položka '{0}' musí byť menšia alebo rovná ako aktuálny dátum. Kontrola Today check
        /// </summary>
        public const string ErrCheckTodayException = "Dátumová položka '{0}' musí byť menšia alebo rovná ako aktuálny dátum.";

        /// <summary>
        /// Dátumová položka '{0}' musí byť menšia alebo rovná ako aktuálny čas. Kontrola Now check
        /// </summary>
        public const string ErrCheckNowException = "Dátumová položka '{0}' musí byť menšia alebo rovná ako aktuálny čas.";

        /// <summary>
        /// Položka '{0}' musí byť menšia alebo rovná ako položka '{1}'.
        /// </summary>
        public const string ErrCheckDateLessOrEqualThanException = "Položka '{0}' musí byť menšia alebo rovná ako položka '{1}'.";

        /// <summary>
        /// Položka '{0}' musí byť menšia ako položka '{1}'. Kontrola DateLessThan check
        /// </summary>
        public const string ErrCheckDateLessThanException = "Položka '{0}' musí byť menšia ako položka '{1}'.";

        /// <summary>
        /// Položka '{0}' musí byť v zadanom rozsahu
        /// </summary>
        public const string ErrIntegerRangeException = "Položka '{0}' musí byť v rozsahu od '{1}' do '{2}'.";

        /// <summary>
        /// Položka '{0}' chyba vo formáte.
        /// </summary>
        public const string ErrRegexException = "Položka '{0}' musí podliehať požadovanému formátu.";

        /// <summary>
        /// Položka '{0}' chybná prípona. Kontrola AcceptExtension check
        /// </summary>
        public const string ErrAcceptExtensionException = "Položka '{0}' musí mať akceptovateľnú príponu.";

        /// <summary>
        /// ErrFileUploadException
        /// </summary>
        public const string ErrFileUploadException = "Nie je možné otvoriť prílohy odoslané na server. Musíte zopakovať vašu operáciu.";
    }


}
