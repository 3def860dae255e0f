-- Sample alphabet: the 26 letters read by InitSqliteAlphabet("toefwords2.sqlite").
-- Built with: sqlite3 toefwords2.sqlite < toefwords2.sql
--
-- One row a letter; text fields are stored as the game reads them (SqliteInit.descrypt returns
-- them unchanged):
--   ZNAME           the letter
--   ZWORDMEANINGCN  the sound it makes in words (phonetic)
--   ZMP3            audio path under http://media.example/ (the alphabet board's clip)
--   ZSOUND          picture paths under http://media.example/, joined by "|"
--   ZWORDSSAMPLEEN  letter name
--   ZWORDSSAMPLECN  3 parts joined by "=$=": how the name sounds, picture word, its meaning
CREATE TABLE ZTOEFWORD (
	ZWORDID INTEGER PRIMARY KEY,
	ZNAME TEXT NOT NULL,
	ZWORDMEANINGCN TEXT NOT NULL,
	ZMP3 TEXT NOT NULL,
	ZSOUND TEXT NOT NULL,
	ZWORDSSAMPLEEN TEXT NOT NULL,
	ZWORDSSAMPLECN TEXT NOT NULL
);

INSERT INTO ZTOEFWORD VALUES (1, 'Aa', '/æ/', 'ek_alphabet_2017EM_01.mp3', 'alphabet/apple.png|alphabet/ant.png', 'A', '/eɪ/=$=apple=$=苹果');
INSERT INTO ZTOEFWORD VALUES (2, 'Bb', '/b/', 'ek_alphabet_2017EM_02.mp3', 'alphabet/bag.png|alphabet/bear.png', 'B', '/biː/=$=bag=$=书包');
INSERT INTO ZTOEFWORD VALUES (3, 'Cc', '/k/', 'ek_alphabet_2017EM_03.mp3', 'alphabet/cat.png', 'C', '/siː/=$=cat=$=猫');
INSERT INTO ZTOEFWORD VALUES (4, 'Dd', '/d/', 'ek_alphabet_2017EM_04.mp3', 'alphabet/dog.png|alphabet/duck.png', 'D', '/diː/=$=dog=$=狗');
INSERT INTO ZTOEFWORD VALUES (5, 'Ee', '/e/', 'ek_alphabet_2017EM_05.mp3', 'alphabet/egg.png|alphabet/elephant.png', 'E', '/iː/=$=egg=$=鸡蛋');
INSERT INTO ZTOEFWORD VALUES (6, 'Ff', '/f/', 'ek_alphabet_2017EM_06.mp3', 'alphabet/fish.png', 'F', '/ef/=$=fish=$=鱼');
INSERT INTO ZTOEFWORD VALUES (7, 'Gg', '/ɡ/', 'ek_alphabet_2017EM_07.mp3', 'alphabet/girl.png', 'G', '/dʒiː/=$=girl=$=女孩');
INSERT INTO ZTOEFWORD VALUES (8, 'Hh', '/h/', 'ek_alphabet_2017EM_08.mp3', 'alphabet/hat.png', 'H', '/eɪtʃ/=$=hat=$=帽子');
INSERT INTO ZTOEFWORD VALUES (9, 'Ii', '/ɪ/', 'ek_alphabet_2017EM_09.mp3', 'alphabet/ink.png', 'I', '/aɪ/=$=ink=$=墨水');
INSERT INTO ZTOEFWORD VALUES (10, 'Jj', '/dʒ/', 'ek_alphabet_2017EM_10.mp3', 'alphabet/juice.png', 'J', '/dʒeɪ/=$=juice=$=果汁');
INSERT INTO ZTOEFWORD VALUES (11, 'Kk', '/k/', 'ek_alphabet_2017EM_11.mp3', 'alphabet/kite.png', 'K', '/keɪ/=$=kite=$=风筝');
INSERT INTO ZTOEFWORD VALUES (12, 'Ll', '/l/', 'ek_alphabet_2017EM_12.mp3', 'alphabet/lion.png', 'L', '/el/=$=lion=$=狮子');
INSERT INTO ZTOEFWORD VALUES (13, 'Mm', '/m/', 'ek_alphabet_2017EM_13.mp3', 'alphabet/monkey.png', 'M', '/em/=$=monkey=$=猴子');
INSERT INTO ZTOEFWORD VALUES (14, 'Nn', '/n/', 'ek_alphabet_2017EM_14.mp3', 'alphabet/nose.png', 'N', '/en/=$=nose=$=鼻子');
INSERT INTO ZTOEFWORD VALUES (15, 'Oo', '/ɒ/', 'ek_alphabet_2017EM_15.mp3', 'alphabet/orange.png', 'O', '/əʊ/=$=orange=$=橙子');
INSERT INTO ZTOEFWORD VALUES (16, 'Pp', '/p/', 'ek_alphabet_2017EM_16.mp3', 'alphabet/pig.png|alphabet/panda.png', 'P', '/piː/=$=pig=$=猪');
INSERT INTO ZTOEFWORD VALUES (17, 'Qq', '/kw/', 'ek_alphabet_2017EM_17.mp3', 'alphabet/queen.png', 'Q', '/kjuː/=$=queen=$=女王');
INSERT INTO ZTOEFWORD VALUES (18, 'Rr', '/r/', 'ek_alphabet_2017EM_18.mp3', 'alphabet/rabbit.png', 'R', '/ɑː/=$=rabbit=$=兔子');
INSERT INTO ZTOEFWORD VALUES (19, 'Ss', '/s/', 'ek_alphabet_2017EM_19.mp3', 'alphabet/sun.png', 'S', '/es/=$=sun=$=太阳');
INSERT INTO ZTOEFWORD VALUES (20, 'Tt', '/t/', 'ek_alphabet_2017EM_20.mp3', 'alphabet/tiger.png', 'T', '/tiː/=$=tiger=$=老虎');
INSERT INTO ZTOEFWORD VALUES (21, 'Uu', '/ʌ/', 'ek_alphabet_2017EM_21.mp3', 'alphabet/umbrella.png', 'U', '/juː/=$=umbrella=$=雨伞');
INSERT INTO ZTOEFWORD VALUES (22, 'Vv', '/v/', 'ek_alphabet_2017EM_22.mp3', 'alphabet/van.png', 'V', '/viː/=$=van=$=货车');
INSERT INTO ZTOEFWORD VALUES (23, 'Ww', '/w/', 'ek_alphabet_2017EM_23.mp3', 'alphabet/window.png', 'W', '/ˈdʌbljuː/=$=window=$=窗户');
INSERT INTO ZTOEFWORD VALUES (24, 'Xx', '/ks/', 'ek_alphabet_2017EM_24.mp3', 'alphabet/box.png', 'X', '/eks/=$=box=$=盒子');
INSERT INTO ZTOEFWORD VALUES (25, 'Yy', '/j/', 'ek_alphabet_2017EM_25.mp3', 'alphabet/yoyo.png', 'Y', '/waɪ/=$=yo-yo=$=溜溜球');
INSERT INTO ZTOEFWORD VALUES (26, 'Zz', '/z/', 'ek_alphabet_2017EM_26.mp3', 'alphabet/zoo.png', 'Z', '/ziː/=$=zoo=$=动物园');
