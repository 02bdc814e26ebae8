// Launches the activity on the device stand-in (stubs/Platform/Android.cs), as the phone would.
return Android.Cihaz.Telefon.Calistir(new MaasHesaplama.Droid.MainActivity());
