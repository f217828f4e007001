-- Permissions of table [dmprocprps]: the roles get no grants beyond their membership.
SELECT ''
