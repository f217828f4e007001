-- Permissions of table [nclndh]: the roles get no grants beyond their membership.
SELECT ''
