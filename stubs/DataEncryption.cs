// Stand-in for the EntityFrameworkCore.DataEncryption package, which no registry here serves: the
// [Encrypted] attribute and an AES provider. UseEncryption stores every [Encrypted] property of the
// model as ciphertext text and reads it back as the plain value of its own type.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace System.ComponentModel.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class EncryptedAttribute : Attribute
    {
    }
}

namespace Microsoft.EntityFrameworkCore.DataEncryption
{
    public interface IEncryptionProvider
    {
        string Encrypt(string dataToEncrypt);
        string Decrypt(string dataToDecrypt);
    }

    public static class ModelBuilderExtensions
    {
        public static ModelBuilder UseEncryption(this ModelBuilder modelBuilder, IEncryptionProvider encryptionProvider)
        {
            foreach (var entityType in modelBuilder.Model.GetEntityTypes())
            foreach (var property in entityType.GetProperties())
            {
                if (property.PropertyInfo?.GetCustomAttribute<System.ComponentModel.DataAnnotations.EncryptedAttribute>() == null)
                    continue;
                var converterType = typeof(EncryptionConverter<>).MakeGenericType(property.ClrType);
                property.SetValueConverter((ValueConverter) Activator.CreateInstance(converterType, encryptionProvider));
            }
            return modelBuilder;
        }
    }

    internal sealed class EncryptionConverter<T> : ValueConverter<T, string>
    {
        public EncryptionConverter(IEncryptionProvider provider) : base(
            value => provider.Encrypt(Convert.ToString(value, CultureInfo.InvariantCulture)),
            text => (T) Convert.ChangeType(provider.Decrypt(text), typeof(T), CultureInfo.InvariantCulture))
        {
        }
    }
}

namespace Microsoft.EntityFrameworkCore.DataEncryption.Providers
{
    /// <summary>AES-CBC; each value gets a random IV, stored in front of the ciphertext, all in base64.</summary>
    public class AesProvider : IEncryptionProvider
    {
        private readonly byte[] _key;

        public AesProvider(byte[] key)
        {
            _key = key;
        }

        public string Encrypt(string dataToEncrypt)
        {
            if (dataToEncrypt == null) return null;
            using (var aes = Aes.Create())
            using (var output = new MemoryStream())
            {
                aes.Key = _key;
                output.Write(aes.IV, 0, aes.IV.Length);
                using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var plain = Encoding.UTF8.GetBytes(dataToEncrypt);
                    crypto.Write(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        public string Decrypt(string dataToDecrypt)
        {
            if (dataToDecrypt == null) return null;
            var data = Convert.FromBase64String(dataToDecrypt);
            using (var aes = Aes.Create())
            {
                aes.Key = _key;
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    var plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
