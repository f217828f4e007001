-- Permissions of table [admap]: the roles get no grants beyond their membership.
SELECT ''
