/*
 * Provides a lazily created shared table that pairs each country with a character type. The table
 * is filled in the constructor, and lookups search it in either direction with List.Find,
 * returning the first matching entry or null when none matches.
 */
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Countries
{
    public class CountriesConfig
    {
        static private CountriesConfig _instance;
        static public CountriesConfig I
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CountriesConfig();
                }

                return _instance;
            }
        }

        private List<Country> _countries;

        public CountriesConfig()
        {
            _countries = new List<Country>();

            _countries.Add(new Country(CountryType.Japan, CharacterType.TigerBlue));
            _countries.Add(new Country(CountryType.China, CharacterType.Panda));
            _countries.Add(new Country(CountryType.Korea, CharacterType.Pantera));
            _countries.Add(new Country(CountryType.Mexico, CharacterType.Bull));
            _countries.Add(new Country(CountryType.Australia, CharacterType.Kangaroo));
            _countries.Add(new Country(CountryType.Brazil, CharacterType.Monkey));
            _countries.Add(new Country(CountryType.Russia, CharacterType.Bear));
            _countries.Add(new Country(CountryType.France, CharacterType.Bat));
            _countries.Add(new Country(CountryType.Canada, CharacterType.Wolf));
            _countries.Add(new Country(CountryType.USA, CharacterType.Dragon));
            // Bear is listed for both Russia and Romania, and Find returns the earlier entry, so
            // GetCountry(CharacterType.Bear) yields Russia.
            _countries.Add(new Country(CountryType.Romania, CharacterType.Bear));
        }

        public Country GetCountry(CountryType countryType)
        {
            return _countries.Find(c => c.Type == countryType);
        }

        public Country GetCountry(CharacterType characterType)
        {
            return _countries.Find(c => c.Character == characterType);
        }
    }
}
