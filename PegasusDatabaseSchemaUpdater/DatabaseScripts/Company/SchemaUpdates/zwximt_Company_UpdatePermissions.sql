-- Permissions of table [zwximt]: the roles get no grants beyond their membership.
SELECT ''
