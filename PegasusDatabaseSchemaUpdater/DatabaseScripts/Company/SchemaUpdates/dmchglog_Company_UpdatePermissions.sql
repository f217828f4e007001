-- Permissions of table [dmchglog]: the roles get no grants beyond their membership.
SELECT ''
