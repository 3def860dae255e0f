-- Sample book 57 (default book of the game): 3 lessons, 6 word levels of 5 words, no sentence levels.
-- Built with: sqlite3 elementaryrjpepthreeek31.sqlite < elementaryrjpepthreeek31.sql
--
-- One row a word (ZCORRECTNUMBER 10) or a sentence/phrase (11). Text fields are stored as the game
-- reads them (SqliteInit.descrypt returns them unchanged):
--   ZLESSON, ZSUBLEVEL  lesson index (position in EkBookTitleView.getLessons) and sub-level, read by
--                       InitSqliteLesson(file, lesson, sub)
--   ZUNIT               word level (InitSqliteLesson(file, 10, level)); 0 = in no level
--   ZNAME               word or sentence
--   ZWORDMEANINGCN      meaning; senses joined by "++"
--   ZMP3                audio path under http://media.example/
--   ZSOUND              phonetic#=#picture path[|other picture]
--   ZWORDSSAMPLEEN      7 parts joined by "=$=": word pieces, meaning pieces ("a##b|=|distractor##..."),
--                       prompt, compact (for 11: the lesson word the sentence practises), example
--                       sentence, its meaning, example audio
--   ZWORDSSAMPLECN      8 parts joined by "#=#": memory tip, word forms, English meaning, related
--                       words ("word*part*IPA*meaning*w$part$meaning#..."), syllables, derived words
--                       ("a|b|c"), their meanings ("a#b$meaning|b#c$meaning"), English meaning 2
CREATE TABLE ZTOEFWORD (
	ZWORDID INTEGER PRIMARY KEY,
	ZLESSON INTEGER NOT NULL,
	ZSUBLEVEL INTEGER NOT NULL,
	ZUNIT INTEGER NOT NULL,
	ZCORRECTNUMBER INTEGER NOT NULL,
	ZNAME TEXT NOT NULL,
	ZWORDMEANINGCN TEXT NOT NULL,
	ZMP3 TEXT NOT NULL,
	ZSOUND TEXT NOT NULL,
	ZWORDSSAMPLEEN TEXT NOT NULL,
	ZWORDSSAMPLECN TEXT NOT NULL
);

-- Lesson 0 "School things": levels 1 and 2
INSERT INTO ZTOEFWORD VALUES (1, 0, 1, 1, 10, 'pen', 'n. 钢笔', 'mp3/pen.mp3', 'pen#=#image/pen.png', '=$==$==$==$=I have a pen.=$=我有一支钢笔。=$=', '#=#复数: pens#=#a tool for writing with ink#=##=#pen#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (2, 0, 1, 1, 10, 'pencil', 'n. 铅笔', 'mp3/pencil.mp3', 'ˈpensl#=#image/pencil.png', '=$==$==$==$=This is my pencil.=$=这是我的铅笔。=$=', '#=#复数: pencils#=#a thin wooden tool for writing or drawing#=##=#pen·cil#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (3, 0, 1, 1, 10, 'ruler', 'n. 尺子', 'mp3/ruler.mp3', 'ˈruːlə#=#image/ruler.png', '=$==$==$==$=Show me your ruler.=$=给我看看你的尺子。=$=', '#=#复数: rulers#=#a straight strip for drawing lines#=##=#ru·ler#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (4, 0, 1, 1, 10, 'eraser', 'n. 橡皮', 'mp3/eraser.mp3', 'ɪˈreɪsə#=#image/eraser.png', '=$==$==$==$=I have an eraser.=$=我有一块橡皮。=$=', 'erase 擦掉 + er 物品 → 橡皮#=#复数: erasers#=#a small thing that rubs out pencil marks#=#erase*v.*ɪˈreɪz*擦掉*#=#e·ras·er#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (5, 0, 1, 1, 10, 'crayon', 'n. 蜡笔', 'mp3/crayon.mp3', 'ˈkreɪən#=#image/crayon.png', '=$==$==$==$=Open your crayon box.=$=打开你的蜡笔盒。=$=', '#=#复数: crayons#=#a coloured wax stick for drawing#=##=#cray·on#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (6, 0, 1, 2, 10, 'bag', 'n. 书包', 'mp3/bag.mp3', 'bæɡ#=#image/bag.png', '=$==$==$==$=Carry your bag.=$=背上你的书包。=$=', '#=#复数: bags#=#a thing you carry your books in#=##=#bag#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (7, 0, 1, 2, 10, 'book', 'n. 书', 'mp3/book.mp3', 'bʊk#=#image/book.png', '=$==$==$==$=Close your book.=$=合上你的书。=$=', '#=#复数: books#=#pages with words and pictures to read#=##=#book#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (8, 0, 1, 2, 10, 'desk', 'n. 书桌', 'mp3/desk.mp3', 'desk#=#image/desk.png', '=$==$==$==$=Touch your desk.=$=摸摸你的书桌。=$=', '#=#复数: desks#=#a table you work at in class#=##=#desk#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (9, 0, 1, 2, 10, 'chair', 'n. 椅子', 'mp3/chair.mp3', 'tʃeə#=#image/chair.png', '=$==$==$==$=Sit on the chair.=$=坐在椅子上。=$=', '#=#复数: chairs#=#a seat for one person#=##=#chair#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (10, 0, 1, 2, 10, 'sharpener', 'n. 卷笔刀', 'mp3/sharpener.mp3', 'ˈʃɑːpnə#=#image/sharpener.png', '=$==$==$==$=I have a sharpener.=$=我有一个卷笔刀。=$=', 'sharp 锋利的 + en 使 + er 物品 → 卷笔刀#=#复数: sharpeners#=#a small tool that makes pencils sharp#=#sharpen*v.*ˈʃɑːpən*削尖*sharp$adj.$锋利的#=#sharp·en·er#=#sharp|sharpen|sharpener#=#sharp#sharpen$v. 削尖|sharpen#sharpener$n. 卷笔刀#=#');
INSERT INTO ZTOEFWORD VALUES (31, 0, 1, 0, 11, 'I have a ruler.', '我有一把尺子。', 'mp3/i_have_a_ruler.mp3', '', '=$=我##有##一把##尺子|=|你##铅笔=$==$=ruler=$==$==$=', '#=##=##=##=##=##=##=#');
INSERT INTO ZTOEFWORD VALUES (32, 0, 1, 0, 11, 'Open your book.', '打开你的书。', 'mp3/open_your_book.mp3', '', '=$=打开##你的##书|=|我的##钢笔=$==$=book=$==$==$=', '#=##=##=##=##=##=##=#');

-- Lesson 1 "Colours": levels 3 and 4
INSERT INTO ZTOEFWORD VALUES (11, 1, 1, 3, 10, 'red', 'n. 红色', 'mp3/red.mp3', 'red#=#image/red.png', '=$==$==$==$=I see red.=$=我看见了红色。=$=', '#=##=#the colour of blood#=##=#red#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (12, 1, 1, 3, 10, 'green', 'n. 绿色', 'mp3/green.mp3', 'ɡriːn#=#image/green.png', '=$==$==$==$=The tree is green.=$=树是绿色的。=$=', '#=##=#the colour of grass#=##=#green#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (13, 1, 1, 3, 10, 'yellow', 'n. 黄色', 'mp3/yellow.mp3', 'ˈjeləʊ#=#image/yellow.png', '=$==$==$==$=The banana is yellow.=$=香蕉是黄色的。=$=', '#=##=#the colour of a banana#=##=#yel·low#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (14, 1, 1, 3, 10, 'blue', 'n. 蓝色', 'mp3/blue.mp3', 'bluː#=#image/blue.png', '=$==$==$==$=The sky is blue.=$=天空是蓝色的。=$=', '#=##=#the colour of the sky#=##=#blue#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (15, 1, 1, 3, 10, 'black', 'n. 黑色', 'mp3/black.mp3', 'blæk#=#image/black.png', '=$==$==$==$=Show me black.=$=给我看看黑色。=$=', '#=##=#the colour of the night#=##=#black#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (16, 1, 1, 4, 10, 'brown', 'n. 棕色', 'mp3/brown.mp3', 'braʊn#=#image/brown.png', '=$==$==$==$=The bear is brown.=$=熊是棕色的。=$=', '#=##=#the colour of chocolate#=##=#brown#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (17, 1, 1, 4, 10, 'white', 'n. 白色', 'mp3/white.mp3', 'waɪt#=#image/white.png', '=$==$==$==$=The cloud is white.=$=云是白色的。=$=', '#=##=#the colour of snow#=##=#white#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (18, 1, 1, 4, 10, 'orange', 'adj. 橙色的++n. 橙子', 'mp3/orange.mp3', 'ˈɒrɪndʒ#=#image/orange.png|image/orange_fruit.png', '=$==$==$==$=I like orange.=$=我喜欢橙色。=$=', '#=#复数: oranges#=#the colour of an orange; a round sweet fruit#=##=#or·ange#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (19, 1, 1, 4, 10, 'pink', 'n. 粉色', 'mp3/pink.mp3', 'pɪŋk#=#image/pink.png', '=$==$==$==$=The pig is pink.=$=小猪是粉色的。=$=', '#=##=#a light red colour#=##=#pink#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (20, 1, 1, 4, 10, 'purple', 'n. 紫色', 'mp3/purple.mp3', 'ˈpɜːpl#=#image/purple.png', '=$==$==$==$=Colour it purple.=$=把它涂成紫色。=$=', '#=##=#a mix of red and blue#=##=#pur·ple#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (33, 1, 1, 0, 11, 'Show me green.', '给我看看绿色。', 'mp3/show_me_green.mp3', '', '=$=给我##看看##绿色|=|红色##蓝色=$==$=green=$==$==$=', '#=##=##=##=##=##=##=#');
INSERT INTO ZTOEFWORD VALUES (34, 1, 1, 0, 11, 'Colour it red.', '把它涂成红色。', 'mp3/colour_it_red.mp3', '', '=$=把它##涂成##红色|=|黄色##绿色=$==$=red=$==$==$=', '#=##=##=##=##=##=##=#');

-- Lesson 2 "Animals": levels 5 and 6
INSERT INTO ZTOEFWORD VALUES (21, 2, 1, 5, 10, 'cat', 'n. 猫', 'mp3/cat.mp3', 'kæt#=#image/cat.png', '=$==$==$==$=I have a cat.=$=我有一只猫。=$=', '#=#复数: cats#=#a small pet that says miaow#=##=#cat#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (22, 2, 1, 5, 10, 'dog', 'n. 狗', 'mp3/dog.mp3', 'dɒɡ#=#image/dog.png', '=$==$==$==$=Look at the dog.=$=看那只狗。=$=', '#=#复数: dogs#=#a pet that barks#=##=#dog#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (23, 2, 1, 5, 10, 'duck', 'n. 鸭子', 'mp3/duck.mp3', 'dʌk#=#image/duck.png', '=$==$==$==$=The duck can swim.=$=鸭子会游泳。=$=', '#=#复数: ducks#=#a bird that swims and says quack#=##=#duck#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (24, 2, 1, 5, 10, 'pig', 'n. 猪', 'mp3/pig.mp3', 'pɪɡ#=#image/pig.png', '=$==$==$==$=The pig is fat.=$=这头猪很胖。=$=', '#=#复数: pigs#=#a pink farm animal#=##=#pig#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (25, 2, 1, 5, 10, 'bird', 'n. 鸟', 'mp3/bird.mp3', 'bɜːd#=#image/bird.png', '=$==$==$==$=The bird can fly.=$=鸟会飞。=$=', '#=#复数: birds#=#an animal with wings and feathers#=##=#bird#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (26, 2, 1, 6, 10, 'bear', 'n. 熊', 'mp3/bear.mp3', 'beə#=#image/bear.png', '=$==$==$==$=The bear is big.=$=这只熊很大。=$=', '#=#复数: bears#=#a big strong animal with thick fur#=##=#bear#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (27, 2, 1, 6, 10, 'elephant', 'n. 大象', 'mp3/elephant.mp3', 'ˈelɪfənt#=#image/elephant.png', '=$==$==$==$=The elephant has a long nose.=$=大象有长长的鼻子。=$=', '#=#复数: elephants#=#a very big grey animal with a long nose#=##=#el·e·phant#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (28, 2, 1, 6, 10, 'monkey', 'n. 猴子', 'mp3/monkey.mp3', 'ˈmʌŋki#=#image/monkey.png', '=$==$==$==$=The monkey likes bananas.=$=猴子喜欢香蕉。=$=', '#=#复数: monkeys#=#an animal that climbs trees#=##=#mon·key#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (29, 2, 1, 6, 10, 'panda', 'n. 熊猫', 'mp3/panda.mp3', 'ˈpændə#=#image/panda.png', '=$==$==$==$=I like the panda.=$=我喜欢熊猫。=$=', '#=#复数: pandas#=#a black and white bear from China#=##=#pan·da#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (30, 2, 1, 6, 10, 'tiger', 'n. 老虎', 'mp3/tiger.mp3', 'ˈtaɪɡə#=#image/tiger.png', '=$==$==$==$=The tiger is strong.=$=老虎很强壮。=$=', '#=#复数: tigers#=#a big wild cat with stripes#=##=#ti·ger#=##=##=#');
INSERT INTO ZTOEFWORD VALUES (35, 2, 1, 0, 11, 'Look at the cat.', '看那只猫。', 'mp3/look_at_the_cat.mp3', '', '=$=看##那只##猫|=|狗##鸭子=$==$=cat=$==$==$=', '#=##=##=##=##=##=##=#');
INSERT INTO ZTOEFWORD VALUES (36, 2, 1, 0, 11, 'Act like a bird.', '学小鸟的样子。', 'mp3/act_like_a_bird.mp3', '', '=$=学##小鸟##的样子|=|熊猫##老虎=$==$=bird=$==$==$=', '#=##=##=##=##=##=##=#');
