/*
 * Encrypts strings with Rijndael and decrypts them back, deriving the key and IV from a password
 * through Rfc2898DeriveBytes with a fixed salt. Cipher text travels as Base64 and plain text as
 * UTF-8. Both directions derive the key and IV the same way, so text decrypts only with the
 * password that encrypted it.
 */
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

public class EncDec : MonoBehaviour
{
    //暗号化
	public static string EncryptString( string _sourceString, string _password )
    {
		RijndaelManaged rijndael = new RijndaelManaged();
		byte[] key, iv;

		// With the RijndaelManaged defaults of a 256-bit key and a 128-bit block, this requests 32
		// key bytes and 16 IV bytes.
		GenerateKeyFromPassword( _password, rijndael.KeySize, out key, rijndael.BlockSize, out iv );
		rijndael.Key = key;
		rijndael.IV = iv;

		byte[] strBytes = System.Text.Encoding.UTF8.GetBytes( _sourceString );
		ICryptoTransform encryptor = rijndael.CreateEncryptor();
		byte[] encBytes = encryptor.TransformFinalBlock( strBytes, 0, strBytes.Length );
		encryptor.Dispose();

		return System.Convert.ToBase64String( encBytes );
	}
	
    //復号
	public static string DecryptString( string _sourceString, string _password )
    {
		RijndaelManaged rijndael = new RijndaelManaged();
		byte[] key, iv;
		
        GenerateKeyFromPassword( _password, rijndael.KeySize, out key, rijndael.BlockSize, out iv );
		rijndael.Key = key;
		rijndael.IV = iv;

		byte[] strBytes = System.Convert.FromBase64String( _sourceString );
		ICryptoTransform decryptor = rijndael.CreateDecryptor();
		byte[] decBytes = decryptor.TransformFinalBlock( strBytes, 0, strBytes.Length );
		decryptor.Dispose();

		return System.Text.Encoding.UTF8.GetString( decBytes );
	}

	private static void GenerateKeyFromPassword( string _password, int _keySize, out byte[] _key, int _blockSize, out byte[] _iv)
    {
		byte[] salt = System.Text.Encoding.UTF8.GetBytes( "com.example.studio.strike_gate");
		Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes( _password, salt );

		deriveBytes.IterationCount = 5;

		// The IV is read after the key from the same derived stream, so a given password always
		// yields the same key and IV pair.
		_key = deriveBytes.GetBytes( _keySize / 8 );
		_iv = deriveBytes.GetBytes( _blockSize / 8 );
	}

	public static void ShowGenerateKey()
	{
        int sourceVal = 0;
		Debug.Log("Generate Key = " + EncDec.EncryptString(sourceVal.ToString(), "YOUR_ENCRYPTION_PASSWORD" ) );
	}
}
