using System.Security.Cryptography;
using UnityEngine;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi {
    /// <summary>
    /// A function that either encrypts or decrypts data.
    /// </summary>
    /// If this method throws an exception, the exception
    /// will be forwarded to the original caller.
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
