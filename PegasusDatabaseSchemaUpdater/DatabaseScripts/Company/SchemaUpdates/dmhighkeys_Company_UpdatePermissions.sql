-- Permissions of table [dmhighkeys]: the roles get no grants beyond their membership.
SELECT ''
