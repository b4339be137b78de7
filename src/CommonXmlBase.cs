/*
 * Base class for XML data classes that encrypts each stored value and decrypts it again after
 * reading. EncodeString packs a random 12-byte nonce, a 16-byte authentication tag and the AES-GCM
 * ciphertext into one Base64 string. DecodeString splits that layout apart, and the tag check
 * makes altered or foreign input throw instead of returning text. Both methods use one 256-bit
 * key, derived once when the type is initialized from the constant passphrase and salt, so a value
 * decodes only under those same constants.
 */
namespace TicketManager {
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /******************************************************************/
    /*<!!>                       Ver 1.3.0.0                        <!!> 
    /******************************************************************/

    /******************************************************************/
    /// <summary>
    /// クラス名：  CommonXmlBase
    /// 説明（処理概要）
    ///   XMLデータクラスの基底です。保存する値の暗号化、復号化を施します。<br />
    ///   
    /// 備考 
    ///   AES（GCM）で暗号化し、ノンス、認証タグと暗号文をBase64文字列にします。
    /// </summary>
    /******************************************************************/
    public abstract class CommonXmlBase {

        #region 暗号化キー
        /// <summary>暗号化/復号化のパスフレーズ</summary>
        private const string strCipherPass = "ticketManager-xmlData-cipher";
        /// <summary>キー生成のソルト</summary>
        private static readonly byte[] bytCipherSalt = Encoding.UTF8.GetBytes("MiviNia.ticketManager");
        /// <summary>パスフレーズから生成したAESキー(256bit)</summary>
        private static readonly byte[] bytCipherKey = Rfc2898DeriveBytes.Pbkdf2(strCipherPass, bytCipherSalt, 10000, HashAlgorithmName.SHA256, 32);
        /// <summary>ノンスのバイト数</summary>
        private const int intNonceSize = 12;
        /// <summary>認証タグのバイト数</summary>
        private const int intTagSize = 16;
        /// <summary>暗号文の前に置くバイト数（ノンス＋認証タグ）</summary>
        private const int intHeadSize = intNonceSize + intTagSize;
        #endregion

        /********************************************/
        /// <summary>
        /// プロテクト
        /// EncodeString
        /// 文字列を暗号化し、Base64文字列を返す
        /// </summary>
        /// <param name="str">平文</param>
        /// <returns>(string)暗号化文字列</returns>
        /********************************************/
        protected string EncodeString(string str) {
            byte[] plain = Encoding.UTF8.GetBytes(str);

            // ノンス、認証タグ、暗号文の順に並べる
            byte[] data = new byte[intHeadSize + plain.Length];
            // A new random nonce on each call makes the same plaintext encrypt differently every
            // time, and AES-GCM must not reuse a nonce with the same key.
            RandomNumberGenerator.Fill(data.AsSpan(0, intNonceSize));
            using (AesGcm aes = new AesGcm(bytCipherKey, intTagSize)) {
                // The ciphertext is as long as the plaintext and starts at byte 28, so a 5-byte
                // plaintext gives 33 bytes, which becomes a 44-character Base64 string.
                aes.Encrypt(data.AsSpan(0, intNonceSize), plain, data.AsSpan(intHeadSize), data.AsSpan(intNonceSize, intTagSize));
            }
            return Convert.ToBase64String(data);
        }

        /********************************************/
        /// <summary>
        /// プロテクト
        /// DecodeString
        /// EncodeString の文字列を復号化する
        /// 暗号化文字列でない場合は例外を投げる
        /// </summary>
        /// <param name="str">暗号化文字列</param>
        /// <returns>(string)平文</returns>
        /********************************************/
        protected string DecodeString(string str) {
            // Text that is not valid Base64 throws here, before any decryption.
            byte[] data = Convert.FromBase64String(str);
            // A 44-character string decodes to 33 bytes, which leaves 5 bytes of plaintext; input
            // under 28 bytes gives a negative length, and the allocation throws.
            byte[] plain = new byte[data.Length - intHeadSize];

            // 認証タグが一致しない場合も例外となる
            using (AesGcm aes = new AesGcm(bytCipherKey, intTagSize)) {
                aes.Decrypt(data.AsSpan(0, intNonceSize), data.AsSpan(intHeadSize), data.AsSpan(intNonceSize, intTagSize), plain);
            }
            return Encoding.UTF8.GetString(plain);
        }
    }
}
