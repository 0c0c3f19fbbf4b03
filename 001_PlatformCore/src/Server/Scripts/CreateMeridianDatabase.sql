CREATE DATABASE [Meridian2] ON PRIMARY (NAME = N'Meridian2', FILENAME = N'DatabaseFileLocation\Meridian2.mdf', SIZE = 10MB, FILEGROWTH = 10%)
LOG ON (NAME = N'Meridian2_log', FILENAME = N'DatabaseLogFileLocation\Meridian2_log.ldf', SIZE = 5MB, FILEGROWTH = 10%)
