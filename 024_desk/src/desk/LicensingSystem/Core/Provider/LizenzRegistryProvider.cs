/*
 * Stores, reads and checks product licenses through the key/value methods inherited from
 * RegistryProvider. WriteLicenses and WriteOfflineLicense write each license's fields under a
 * per-license path. Their value names come from GetMd5Sum over product, key prefix and a resource
 * string, and a FingerprintBuilder hash over the fields is stored alongside them. GetLicenseData
 * later rebuilds that hash in the same field order and marks the license invalid on a mismatch.
 * Activation values such as "flex", "online", "offline" or empty live under a separate path that
 * SetActiveFor, SaveLicense and GetActiveFor share, and each public writing method stamps
 * LastUpdate.
 */
using Checksums;
using Desk.Essentials;
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace desk.LicensingSystem.Core.Provider
{
    /// <summary>
    /// Keeps no fields of its own; all state lives in the store behind the inherited WriteValue,
    /// ReadValue, ReadSubKeys and DeleteKey, with paths and value names built from Resources
    /// strings.
    /// </summary>
    public class LizenzRegistryProvider : RegistryProvider
    {
        #region constructors and destructors

        /// <summary>
        /// The context goes to the base and is reused through Context in GetLicenseData for the
        /// customer checks and the SageRegistryProvider.
        /// </summary>
        public LizenzRegistryProvider(ApplicationContext context)
            : base(context)
        {
        }

        #endregion

        #region public method

        /// <summary>
        /// Syncs the store with data: non-blocked licenses are rewritten and blocked ones have
        /// their key deleted. It then refreshes product-level features and titles, picks a default
        /// activation per product and stores a fingerprint of the batch. Licenses absent from data
        /// are left untouched. Items with a null ExpiriDate are changed in place.
        /// </summary>
        public void WriteLicenses(List<LizenzData> data)
        {
            #region check for checksum values
            // Starts with the item count, so adding or dropping a license changes the result, then
            // takes one per-license hash for each non-blocked item in sorted order.
            FingerprintBuilder _checkvalues = new FingerprintBuilder();

            _checkvalues.AppendText(Resources.Value04);
            _checkvalues.AppendText(string.Format(Resources.Value24, data.Count));
            _checkvalues.AppendText(Resources.Value04);

            //handle titles
            Dictionary<string, string> _titles = new Dictionary<string, string>();

            //fill checkvalues
            foreach (var item in data.OrderBy(k => k.Product).ThenBy(l => l.License))
            {
                #region titles

                // Every product in data gets an entry here, even if all its licenses are blocked;
                // these keys drive the product-level loops below.
                if (!_titles.ContainsKey(item.Product)) { _titles.Add(item.Product, ""); }
                if (!string.IsNullOrWhiteSpace(item.Title)) { _titles[item.Product] = item.Title; }

                #endregion

                if (!item.IsBlocked)
                {
                    #region write license

                    // Same path form that Delete uses; the product part is lowercased while the
                    // license key keeps its case.
                    string _path = Resources.Value05 + item.Product.ToLower() + Resources.Value09 + item.License;

                    // Written before the default date below is filled in, so it records whether
                    // the incoming item carried an ExpiriDate. GetLicenseData reads this value
                    // name back as _isBlocked, where it only suppresses Flag.
                    WriteValue<bool>(_path,
                                        GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value22),
                                        item.ExpiriDate == null ? false : true);

                    // A missing date becomes midnight today plus 30 days, set on the caller's
                    // object; that date is what gets hashed and stored.
                    if (item.ExpiriDate == null) item.ExpiriDate = DateTime.Now.Date.AddDays(30);

                    // Field list and order must match the rebuild in GetLicenseData exactly. The
                    // trailing false.ToString() is the offline marker and matches the Value19
                    // entry written below; changing either side makes stored licenses read back as
                    // invalid.
                    FingerprintBuilder _hashbuilder = new FingerprintBuilder();
                    _hashbuilder.AppendText(Resources.Value04);
                    _hashbuilder.AppendText(Resources.Value05);
                    _hashbuilder.AppendText(item.License);
                    _hashbuilder.AppendText(item.Type);
                    _hashbuilder.AppendDate(item.ExpiriDate);
                    _hashbuilder.AppendText(item.Features);
                    _hashbuilder.AppendText(item.Parameter);
                    _hashbuilder.AppendText(item.Matchcode);
                    _hashbuilder.AppendText(item.CustomerId);
                    _hashbuilder.AppendText(item.CustomerId2);
                    _hashbuilder.AppendText((false).ToString());
                    string _hash = _hashbuilder.GetHash();
                    _checkvalues.AppendText(_hash);

                    // Each value name is GetMd5Sum(product, first 8 characters of the license,
                    // resource), so readers find an entry only by recomputing the same name from
                    // product and key.
                    WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value10), item.License);
                    WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value12), item.Type);
                    WriteValue(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value13), item.ExpiriDate);
                    WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value14), item.Features);
                    WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value15), item.Parameter);
                    WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value16), item.Matchcode);
                    WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value17), item.CustomerId);
                    WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value18), _hash);
                    WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value19), (false).ToString());
                    WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value20), item.CustomerId2);
                    WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value21), item.Note);
                    #endregion
                }
                else
                {
                    #region delete blocked or expired licenses

                    string _path = Resources.Value05 + item.Product.ToLower() + Resources.Value09 + item.License;
                    DeleteKey(_path);

                    #endregion
                }
            }

            // Uses AllFeatures from the first item of that product in data's original order,
            // whether blocked or not.
            foreach (var item in _titles)
            {
                #region write all features

                string _path = Resources.Value05 + item.Key.ToLower();
                var _item = data.FirstOrDefault(c => c.Product == item.Key);
                if (_item != null)
                {
                    WriteValue<string>(_path, Resources.Value25, _item.AllFeatures);
                }

                #endregion
            }

            // Runs after the features loop, so deleting the product path here also drops the
            // features value just written for a product with no non-blocked license.
            foreach (var item in _titles)
            {
                #region delete entry with no feasible licenses

                string _path = Resources.Value05 + item.Key.ToLower();
                if (data.Where(c => c.Product == item.Key && !c.IsBlocked).ToList().Count == 0)
                {
                    DeleteKey(_path);
                }
                else
                {
                    // The title is the last non-blank one seen in sorted order, or else the
                    // product name itself.
                    string _title = item.Value;
                    if (string.IsNullOrWhiteSpace(_title)) _title = item.Key;
                    WriteValue<string>(_path, Resources.Value26, _title);
                }

                #endregion
            }

            // Reads back every stored license. For each product in this batch it acts only when
            // none of that product's licenses has a non-blank ActiveFor, which includes "flex";
            // any existing assignment is kept.
            List<ProductData> _allproducts = GetAllProducts();
            foreach (var item in _titles)
            {
                var products = _allproducts.Where(c => c.Name.ToLower() == item.Key.ToLower()).ToList();
                if (products is not null && products.Any())
                {
                    if (!products.Any(c => c.License.ActiveFor == "flex"))
                    {
                        if (!products.Any(c => !string.IsNullOrWhiteSpace(c.License.ActiveFor)))
                        {
                            // Valid online licenses come first, and the one with the latest expiry
                            // gets "online". Failing that, the latest valid offline one gets
                            // "offline", and failing that, the latest of any state gets "". Null
                            // expiries sort as DateTime.MinValue, so they come last. Example:
                            // valid online licenses expiring in 10 and 40 days lead to the 40-day
                            // one.
                            var product = products.OrderByDescending(c => c.License.ExpiriDate ?? DateTime.MinValue).Where(c => c.License.Valid && !c.License.Offline).FirstOrDefault();
                            if (product is not null)
                            {
                                SetActiveFor(product, "online");
                            }
                            else
                            {
                                var product1 = products.OrderByDescending(c => c.License.ExpiriDate ?? DateTime.MinValue).Where(c => c.License.Valid && c.License.Offline).FirstOrDefault();
                                if (product1 is not null)
                                {
                                    SetActiveFor(product1, "offline");
                                }
                                else
                                {
                                    var product2 = products.OrderByDescending(c => c.License.ExpiriDate ?? DateTime.MinValue).FirstOrDefault();
                                    if (product2 is not null)
                                    {
                                        SetActiveFor(product2, "");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Stores the aggregate fingerprint and a write time. LastUpdate uses the same
            // Value28/Value27 entry, so the next assignment writes that time again with a fresh
            // DateTime.Now.
            WriteValue<string>(Resources.Value28, Resources.Value09, _checkvalues.GetHash());
            WriteValue<DateTime>(Resources.Value28, Resources.Value27, DateTime.Now);

            LastUpdate = DateTime.Now;

            #endregion
        }

        /// <summary>
        /// Writes one license with the offline marker true, in both the hash and Value19, then
        /// stores product-level data and the activation entry. Unlike WriteLicenses it writes no
        /// aggregate fingerprint and sets no defaults for other licenses.
        /// </summary>
        public void WriteOfflineLicense(LizenzData data)
        {
            var item = data;

            if (!item.IsBlocked)
            {
                #region write license

                // A missing date defaults to midnight today plus 20 days, set on the caller's
                // object.
                if (item.ExpiriDate == null) item.ExpiriDate = DateTime.Now.Date.AddDays(20);

                // Same field order as in WriteLicenses and GetLicenseData; only the last element
                // differs, so this license validates only while its Value19 entry reads
                // true.ToString().
                FingerprintBuilder _hashbuilder = new FingerprintBuilder();
                _hashbuilder.AppendText(Resources.Value04);
                _hashbuilder.AppendText(Resources.Value05);
                _hashbuilder.AppendText(item.License);
                _hashbuilder.AppendText(item.Type);
                _hashbuilder.AppendDate(item.ExpiriDate);
                _hashbuilder.AppendText(item.Features);
                _hashbuilder.AppendText(item.Parameter);
                _hashbuilder.AppendText(item.Matchcode);
                _hashbuilder.AppendText(item.CustomerId);
                _hashbuilder.AppendText(item.CustomerId2);
                _hashbuilder.AppendText((true).ToString());
                string _hash = _hashbuilder.GetHash();

                string _path = Resources.Value05 + item.Product.ToLower() + Resources.Value09 + item.License;

                WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value10), item.License);
                WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value12), item.Type);
                WriteValue(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value13), item.ExpiriDate);
                WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value14), item.Features);
                WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value15), item.Parameter);
                WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value16), item.Matchcode);
                WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value17), item.CustomerId);
                WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value18), _hash);
                WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value19), (true).ToString());
                WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value20), item.CustomerId2);
                WriteValue<string>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value21), item.Note);
                // Always true here, unlike WriteLicenses. GetLicenseData reads it as _isBlocked,
                // which only gates Flag, and Flag is set for online licenses only.
                WriteValue<bool>(_path, GetMd5Sum(item.Product.ToLower(), item.License.Left(8), Resources.Value22), true);

                // Product-level path under the Value06+Value08 prefix; SaveLicense and
                // GetActiveFor build their activation paths beneath this same product path.
                _path = Resources.Value06 + Resources.Value08 + Resources.Value05 + item.Product.ToLower();
                WriteValue<string>(_path, Resources.Value09, item.License);
                // Marks this license active with the Value10 resource as its value; unless that
                // string equals "flex", this goes straight to SaveLicense.
                SetActiveFor(item.Product, item.License, Resources.Value10);
                WriteValue<string>(_path, Resources.Value29, item.Title);
                WriteValue<string>(_path, Resources.Value25, item.AllFeatures);

                #endregion
            }
            else
            {
                #region delete blocked or expired licenses

                string _path = Resources.Value05 + item.Product.ToLower() + Resources.Value09 + item.License;
                DeleteKey(_path);

                #endregion
            }

            LastUpdate = DateTime.Now;
        }

        /// <summary>
        /// Overload that takes the name and license key from the product.
        /// </summary>
        public void SetActiveFor(ProductData product, string activefor)
        {
            SetActiveFor(product.Name, product.License.Key, activefor);
        }

        /// <summary>
        /// For "flex", first clears ActiveFor on every stored license of the same product, names
        /// compared case-insensitively, that currently holds "flex", this one included, and then
        /// writes the new value. Any other value is written directly.
        /// </summary>
        public void SetActiveFor(string productName, string licenseKey, string activefor)
        {
            if (activefor == "flex") //flex => reset other flex licenses of this product
            {
                // Reads and checks every stored license of every product before filtering. A
                // license whose stored id or hash fails returns early from GetLicenseData without
                // ActiveFor, so it is not cleared here.
                List<ProductData> _products = GetAllProducts();
                _products = _products.Where(c => c.Name.ToLower() == productName.ToLower()).ToList();
                //if exists another product with flex
                if (_products.Any())
                {
                    foreach (var item in _products)
                    {
                        if (item.License.ActiveFor == "flex")
                        {
                            SaveLicense(item.Name, item.License.Key, "");
                        }
                    }
                }

                SaveLicense(productName, licenseKey, activefor);
            }
            else
            {
                SaveLicense(productName, licenseKey, activefor);
            }
            LastUpdate = DateTime.Now;
        }

        /// <summary>
        /// Stores the license's named users as one string joined by the Value30 separator, with
        /// blank names dropped; with no names it stores an empty string. The path is built with
        /// Path.Combine from Value28, and the value name uses the Value23 resource that
        /// GetLicenseData reads named users from.
        /// </summary>
        public void SetNamedUsers(ProductData data)
        {
            string _productname = data.Name;
            string _key = data.License.Key;
            string _path = Path.Combine(Resources.Value28, _productname, _key);
            string _namedUsers = string.Empty;
            if (data.License.NamedUser is not null && data.License.NamedUser.Any())
            {
                _namedUsers = string.Join(Resources.Value30, data.License.NamedUser.Where(c => !string.IsNullOrWhiteSpace(c)));
            }
            WriteValue<string>(_path, GetMd5Sum(_productname, _key.Left(8), Resources.Value23), _namedUsers);

            LastUpdate = DateTime.Now;
        }

        /// <summary>
        /// Only writer of the activation value; its path is built exactly like GetActiveFor's, so
        /// the two must change together.
        /// </summary>
        private void SaveLicense(string productName, string licenseKey, string activefor)
        {
            string _path = Resources.Value06 + Resources.Value08 + Resources.Value05 + productName.ToLower() + Resources.Value09 + licenseKey;
            WriteValue<string>(_path, Resources.Value11, activefor);
        }

        public string GetActiveFor(ProductData product)
        {
            return GetActiveFor(product.Name, product.License.Key);
        }

        /// <summary>
        /// Reads what SaveLicense writes, from the identically built path, with "" passed as the
        /// fallback argument.
        /// </summary>
        public string GetActiveFor(string productName, string licenseKey)
        {
            string _path = Resources.Value06 + Resources.Value08 + Resources.Value05 + productName.ToLower() + Resources.Value09 + licenseKey;
            return ReadValue(_path, Resources.Value11, "");
        }

        /// <summary>
        /// Lowercases product, key and value, joins them with the Value07 separator and returns the
        /// lowercased ToMD5Hash. The resulting name is therefore the same whatever the letter case
        /// of the inputs.
        /// </summary>
        private string GetMd5Sum(string product, string key, string value)
        {
            return string.Join(Resources.Value07, product.ToLower(), key.ToLower(), value.ToLower()).ToMD5Hash().ToLower();
        }

        /// <summary>
        /// Each subkey of Value02 counts as a product and each subkey beneath it as a license key,
        /// and every pair becomes one ProductData via GetLicense. A product without license subkeys
        /// yields nothing, and one with three licenses yields three entries.
        /// </summary>
        public List<ProductData> GetAllProducts()
        {
            var _subkeys = ReadSubKeys(Resources.Value02);
            var _values = _subkeys.Select(p => new { product = p, licenses = ReadSubKeys(Path.Combine(Resources.Value02, p)) }).
                    SelectMany(p => p.licenses, (o, l) => GetLicense(o.product, l)).ToList();

            return _values;
        }

        /// <summary>
        /// The Value09 entry under the product names the active license key; when it is missing or
        /// blank, GetLicense returns the product with an invalid license.
        /// </summary>
        public ProductData GetActiveLicense(string productname)
        {
            var _activefor = ReadValue<string>(Path.Combine(Resources.Value03, productname), Resources.Value09);
            return GetLicense(productname, _activefor);
        }

        /// <summary>
        /// Product-level Title and AllFeatures come from Value03/product, with AllFeatures split on
        /// ';' and empty or missing giving an empty list. A blank license key skips all per-license
        /// reads.
        /// </summary>
        private ProductData GetLicense(string product, string licensekey)
        {
            ProductData _product = new ProductData();
            _product.Name = product;
            _product.Title = ReadValue<string>(Path.Combine(Resources.Value03, product), Resources.Value29, default);
            var _features = ReadValue<string>(Path.Combine(Resources.Value03, product), Resources.Value25, default);
            if (!string.IsNullOrWhiteSpace(_features))
            {
                _product.AllFeatures = _features.Split(';').ToList();
            }
            else
            {
                _product.AllFeatures = new List<string>();
            }
            if (string.IsNullOrWhiteSpace(licensekey))
            {
                _product.License = new LicenseData() { Valid = false };
            }
            else
            {
                _product.License = GetLicenseData(product, licensekey);
            }

            return _product;
        }

        /// <summary>
        /// Decides Valid in stages: the stored id must equal the key, the recomputed hash must
        /// equal the stored one, and then expiry and both customers must match. After an early
        /// failure only Valid is set and the other fields keep their defaults.
        /// </summary>
        private LicenseData GetLicenseData(string product, string key)
        {
            #region initializations

            LicenseData _data = new LicenseData();

            string _path = Path.Combine(Resources.Value03, product, key);

            string _id = ReadValue<string>(_path, GetMd5Sum(product, key.Left(8), Resources.Value10));
            string _type = ReadValue<string>(_path, GetMd5Sum(product, key.Left(8), Resources.Value12));
            DateTime? _validtill = ReadValue<DateTime?>(_path, GetMd5Sum(product, key.Left(8), Resources.Value13));
            string _features = ReadValue<string>(_path, GetMd5Sum(product, key.Left(8), Resources.Value14));
            string _parameter = ReadValue<string>(_path, GetMd5Sum(product, key.Left(8), Resources.Value15));
            string _matchcode = ReadValue<string>(_path, GetMd5Sum(product, key.Left(8), Resources.Value16));
            string _cust = ReadValue<string>(_path, GetMd5Sum(product, key.Left(8), Resources.Value17));
            string _hash = ReadValue<string>(_path, GetMd5Sum(product, key.Left(8), Resources.Value18));
            string _offline = ReadValue<string>(_path, GetMd5Sum(product, key.Left(8), Resources.Value19));
            // Offline only when the stored text equals true.ToString(); missing or any other text
            // counts as online.
            bool _isoffline = _offline == true.ToString();
            string _cust2 = ReadValue<string>(_path, GetMd5Sum(product, key.Left(8), Resources.Value20));
            string _notes = ReadValue<string>(_path, GetMd5Sum(product, key.Left(8), Resources.Value21));
            bool _isBlocked = ReadValue<bool>(_path, GetMd5Sum(product, key.Left(8), Resources.Value22));
            string _namedUsers = ReadValue<string>(_path, GetMd5Sum(product, key.Left(8), Resources.Value23));


            // The stored id must repeat the key the path and value names were built from; a
            // missing or differing id ends the read as invalid.
            if (string.IsNullOrWhiteSpace(_id) || _id != key)
            {
                _data.Valid = false;
                return _data;
            }

            #endregion

            #region validation

            // Mirrors the writers' field list and order. The offline element is rebuilt from
            // _isoffline, so a Value19 text that differs from what was hashed breaks the match.
            FingerprintBuilder _checkhash = new FingerprintBuilder();
            _checkhash.AppendText(Resources.Value04);
            _checkhash.AppendText(Resources.Value05);
            _checkhash.AppendText(key);
            _checkhash.AppendText(_type);
            _checkhash.AppendDate(_validtill);
            _checkhash.AppendText(_features);
            _checkhash.AppendText(_parameter);
            _checkhash.AppendText(_matchcode);
            _checkhash.AppendText(_cust);
            _checkhash.AppendText(_cust2);
            _checkhash.AppendText(_isoffline.ToString());

            _data.Valid = _checkhash.GetHash() == _hash;

            if (!_data.Valid) return _data;

            #endregion

            #region cast values

            _data.Customer = _cust;

            _data.Customer2 = _cust2;

            // True unless the stored type equals the Value12 resource text, so a missing type also
            // counts as enterprise.
            _data.Enterprise = _type?.ToString() != Resources.Value12;

            _data.ExpiriDate = _validtill;

            // Set only for online licenses that have a date, no Value22 flag and more than 15 days
            // left, compared as dates only. Example: an expiry 16 days ahead gives 16 > 15 and
            // sets Flag; 15 days does not.
            if (!_isoffline && _validtill != null && !_isBlocked)
            {
                if (((DateTime)_validtill).Date.Subtract(DateTime.Now.Date).Days > 15)
                {
                    _data.Flag = true;
                }
            }

            // Comma-separated, trimmed and de-duplicated; stays null when no features value is
            // stored.
            _data.Features = _features?.ToString().Split(',').Select(c => c.Trim()).Distinct().ToList();

            _data.Key = key;

            _data.Matchcode = _matchcode;

            // Parses "key=value" pairs separated by ';'. A pair needs exactly one '=', square
            // brackets are stripped from the key, and the first occurrence of a key wins. Example:
            // "[a]=1;[a]=2;b;c=1=2" gives [("a","1")], since "b" has no '=' and "c=1=2" splits
            // into three parts. A null value leaves Parameter null, while an empty one gives an
            // empty list.
            if (_parameter is not null)
            {
                _data.Parameter = new List<(string, string)>();
                foreach (var item in _parameter.Split(';'))
                {
                    if (!string.IsNullOrWhiteSpace(item) && item.Split('=').Count() == 2)
                    {
                        string _key = item.Split('=').First().Replace("[", "").Replace("]", "");
                        string _value = item.Split('=').Last();
                        if (!_data.Parameter.Any(a => a.Item1 == _key))
                        {
                            _data.Parameter.Add(new(_key, _value));
                        }
                    }
                }
            }

            // Blank entries are dropped before trimming, then duplicates are removed. The
            // WartungsClient of a SageRegistryProvider built on the same context is added when set
            // and absent, and an empty result becomes null.
            _data.NamedUser = _namedUsers?.ToString().Split(',').Where(c => !string.IsNullOrWhiteSpace(c)).Select(c => c.Trim()).Distinct().ToList();
            if (_data.NamedUser is null) _data.NamedUser = new List<string>();
            SageRegistryProvider _sage = new(Context);
            if (!string.IsNullOrWhiteSpace(_sage.WartungsClient) && !_data.NamedUser.Contains(_sage.WartungsClient)) _data.NamedUser.Add(_sage.WartungsClient);
            if (!_data.NamedUser.Any()) _data.NamedUser = null;

            // Requires the hash check, an expiry of today or later (today itself still counts) and
            // both customer fields equal to the service configuration; a missing expiry makes the
            // license invalid.
            _data.Valid = (_data.Valid &&
                (_data.ExpiriDate.HasValue && _data.ExpiriDate.Value.Date >= DateTime.Now.Date) &&
                _data.Customer == Context.ServiceConfiguration.CustomerId &&
                _data.Customer2 == Context.ServiceConfiguration.Customer);

            _data.Values = null;

            _data.Offline = _isoffline;

            _data.Note = _notes;

            // Read after Valid is final and regardless of it, so a license that passed the id and
            // hash checks reports its activation even when expired.
            _data.ActiveFor = GetActiveFor(product, key);

            // Built from the parsed values: trimmed features, parsed parameters and named users
            // including WartungsClient. Anyone recomputing it must match these formats: features
            // joined with ",", parameters as "key]=value" joined with ";", and named users joined
            // with no separator.
            FingerprintBuilder _check = new FingerprintBuilder();

            _check.AppendText(Resources.Value04);
            _check.AppendText(Resources.Value05);
            _check.AppendText(_data.Key);
            _check.AppendText(_data.Customer);
            _check.AppendText(_data.Customer2);

            // Without an expiry today's date is used, so the checksum of such a license changes
            // from day to day.
            if (_data.ExpiriDate is not null)
            {
                _check.AppendInt(_data.ExpiriDate.Value.Year); _check.AppendInt(_data.ExpiriDate.Value.Month); _check.AppendInt(_data.ExpiriDate.Value.Day);
            }
            else
            {
                _check.AppendInt(DateTime.Now.Year); _check.AppendInt(DateTime.Now.Month); _check.AppendInt(DateTime.Now.Day);
            }

            if (_data.Features is not null && _data.Features.Any())
            {
                _check.AppendText(string.Join(",", _data.Features));
            }
            else
            {
                _check.AppendText("");
            }

            if (_data.Parameter is not null && _data.Parameter.Any())
            {
                _check.AppendText(string.Join(";", _data.Parameter.Select(c => $"{c.Item1}]={c.Item2}")));
            }
            else
            {
                _check.AppendText("");
            }

            if (_data.NamedUser is not null && _data.NamedUser.Any())
            {
                _check.AppendText(string.Join("", _data.NamedUser));
            }
            else
            {
                _check.AppendText("");
            }

            // Uses ComputeHash(false), whereas the stored per-license hashes use GetHash.
            _data.Checksum = _check.ComputeHash(false);

            #endregion

            return _data;
        }

        /// <summary>
        /// Removes only the per-license key that WriteLicenses writes; the activation entry under
        /// the Value06+Value08 path and the product-level values remain.
        /// </summary>
        public void Delete(ProductData entry)
        {
            string _path = Resources.Value05 + entry.Name.ToLower() + Resources.Value09 + entry.License.Key;
            DeleteKey(_path);
            LastUpdate = DateTime.Now;
        }

        /// <summary>
        /// Backed by the Value28/Value27 entry that WriteLicenses also writes directly. Every
        /// public method here that writes sets it to DateTime.Now after its other writes.
        /// </summary>
        public DateTime? LastUpdate
        {
            get
            {
                return ReadValue<DateTime?>(Resources.Value28, Resources.Value27);
            }
            set
            {
                WriteValue<DateTime?>(Resources.Value28, Resources.Value27, value);
            }
        }

        #endregion
    }
}
