/*
 * Symmetric (DES, RC2, TripleDES) and RSA encryption of strings. The constructor derives the
 * symmetric key from a password for the chosen algorithm. Encoding turns the text into UTF-8
 * bytes, encrypts them, and returns the cipher bytes reinterpreted as a UTF-16 string. Decoding
 * reverses this: it takes the string's UTF-16 bytes, decrypts them and reads the result as UTF-8.
 * The symmetric cases stream data through a read-mode CryptoStream drained by odczytajStrumien.
 * The RSA case loads its key from rsakey.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace KOLKaP_Admin
{
	public class Szyfrowanie
	{
		public enum AlgorytmySzyfrowania
		{
			DES,
			RC2,
			TRIPLEDES,
			RSA
		}
		byte[] key;
		/// <summary>
		/// IV for DES, 8 bytes long, matching the DES block size.
		/// </summary>
		byte[] keyIV = new Byte[]{1,2,3,4,5,6,7,8};
		byte[] keyIVr = new Byte[]{1,2,3,4,5,6,7,8,1,2,3,4,5,6,7,8};
		/// <summary>
		/// Passed as the IV to TripleDES in both directions.
		/// </summary>
		byte[] TDkeyIV = new Byte[24];
		//RSA key to encode
		string rsakey = "<RSAKeyValue>RSA_KEY_PLACEHOLDER</RSAKeyValue>";

		/// <summary>
		/// RSA has no case here, so key stays null for it; the RSA paths never read key.
		/// </summary>
		public Szyfrowanie(string haslo, AlgorytmySzyfrowania algorytmySzyfrowania)
		{
			byte[] salt = new byte[16];
			byte[] iv = new byte[8];

			// For DES and RC2, both the salt and the iv given to CryptDeriveKey come from this
			// generator, with 1000 iterations.
			RandomNumberGenerator rng = new RNGCryptoServiceProvider();
			rng.GetBytes(salt);
			PasswordDeriveBytes pdbKey = new PasswordDeriveBytes(haslo,salt);

			pdbKey.IterationCount = 1000;

			rng.GetBytes(iv);
			
			switch(algorytmySzyfrowania)
			{
				case AlgorytmySzyfrowania.DES:
					// A 64-bit request gives an 8-byte key.
					key = pdbKey.CryptDeriveKey("DES", "MD5",64,iv);
					break;
				case AlgorytmySzyfrowania.RC2:
					key = pdbKey.CryptDeriveKey("RC2", "MD5",64,iv);
					break;
				case AlgorytmySzyfrowania.TRIPLEDES:
					// TripleDES uses a separate unsalted SHA1 derivation with 10 iterations; 16
					// bytes form a two-key TripleDES key.
					pdbKey = new PasswordDeriveBytes(haslo,null,"SHA1",10);
					key = pdbKey.GetBytes(16);
					break;
			}
		}

		public string Encoding(string strKodowany, AlgorytmySzyfrowania algorytmySzyfrowania)
		{
			byte[] inputByteArray = new UTF8Encoding().GetBytes(strKodowany);
			byte[] resultArray;
			// In Read mode, reading the CryptoStream pulls plaintext from this stream and yields
			// ciphertext, including the padding added at the end.
			MemoryStream ms = new MemoryStream(inputByteArray);
			CryptoStream os;
			switch(algorytmySzyfrowania)
			{
				case AlgorytmySzyfrowania.DES:
					DES enc;
					enc = new DESCryptoServiceProvider();
					os = new CryptoStream(ms,enc.CreateEncryptor(key,keyIV),CryptoStreamMode.Read);
					resultArray = odczytajStrumien(os);
					break;
				case AlgorytmySzyfrowania.RC2:
					RC2 enc2;
					enc2 = new RC2CryptoServiceProvider();
					os = new CryptoStream(ms,enc2.CreateEncryptor(key,keyIVr),CryptoStreamMode.Read);
					resultArray = odczytajStrumien(os);
					break;
				case AlgorytmySzyfrowania.TRIPLEDES:
					TripleDES enc3;
					enc3 = new TripleDESCryptoServiceProvider();
					os = new CryptoStream(ms,enc3.CreateEncryptor(key,TDkeyIV),CryptoStreamMode.Read);
					resultArray = odczytajStrumien(os);
					break;
				case AlgorytmySzyfrowania.RSA:
					RSACryptoServiceProvider rsacrypt = (RSACryptoServiceProvider)RSACryptoServiceProvider.Create();
					rsacrypt.FromXmlString(rsakey);
					resultArray = rsacrypt.Encrypt(System.Text.Encoding.UTF8.GetBytes(strKodowany),false);//false - Padding PKCS#1 v1.5
					break;
				default :
					resultArray = null;
					break;
			}
			// Each pair of cipher bytes becomes one UTF-16 character, so 16 cipher bytes give an
			// 8-character string.
			return System.Text.Encoding.Unicode.GetString(resultArray);
		}

		public string Decoding(string strKodowany, AlgorytmySzyfrowania algorytmySzyfrowania)
		{
			// Reverses Encoding's final step: 8 characters give back 16 bytes.
			byte[] inputByteArray = new UnicodeEncoding().GetBytes(strKodowany);
			byte[] resultArray;
			MemoryStream ms = new MemoryStream(inputByteArray);
			CryptoStream os;
			switch(algorytmySzyfrowania)
			{
				case AlgorytmySzyfrowania.DES:
					DES desdec;
					desdec=new DESCryptoServiceProvider();
					os = new CryptoStream(ms,desdec.CreateDecryptor(key,keyIV),CryptoStreamMode.Read);
					resultArray = odczytajStrumien(os);
					break;
				case AlgorytmySzyfrowania.RC2:
					RC2 rc2;
					rc2=new RC2CryptoServiceProvider();
					os = new CryptoStream(ms,rc2.CreateDecryptor(key,keyIVr),CryptoStreamMode.Read);
					resultArray = odczytajStrumien(os);
					break;
				case AlgorytmySzyfrowania.TRIPLEDES:
					TripleDES tripleDES;
					tripleDES=new TripleDESCryptoServiceProvider();
					os = new CryptoStream(ms,tripleDES.CreateDecryptor(key,TDkeyIV),CryptoStreamMode.Read);
					resultArray = odczytajStrumien(os);
					break;
				case AlgorytmySzyfrowania.RSA:
					RSACryptoServiceProvider RSAdec = (RSACryptoServiceProvider)RSACryptoServiceProvider.Create();
					RSAdec.FromXmlString(this.rsakey);
					// RSA decrypts the UTF-16 bytes directly, without a stream.
					resultArray = RSAdec.Decrypt(inputByteArray, false);//false - Padding PKCS#1 v1.5
					break;
				default :
					resultArray = null;
					break;
			}

			return System.Text.Encoding.UTF8.GetString(resultArray);
		}


		/// <summary>
		/// Drains any stream in 8-byte reads until Read returns 0 and returns everything read. For
		/// example, 3 bytes of "abc" under DES with its default PKCS7 padding come out as one
		/// 8-byte block.
		/// </summary>
		private byte[] odczytajStrumien(Stream strumien)
		{
			byte[] buffor = new Byte[8]; 
			MemoryStream outputBufor = new MemoryStream();

			while( true )
			{
				int bytesOdczytane = strumien.Read(buffor,0,buffor.Length);
				if( bytesOdczytane <= 0 )
					return outputBufor.ToArray();
				outputBufor.Write(buffor,0,bytesOdczytane);
			}
		}

	}

}
